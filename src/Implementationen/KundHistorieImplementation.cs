/*
 * Loads a customer's booking history and gives each entry a Vorgang code based on its Buchart, its
 * quantity and matching entries in the same list, then drops entries coded "DL". The matching
 * checks read only raw fields (Artikelnr, Verkaufsdatum, Groesse, VerkaeuferNr, Menge, Buchart),
 * never Vorgang. So the codes do not depend on the order in which the list is walked.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KundHistorieImplementation : ImplementationenBasis<KundHistorie, IKundHistorieMapper>, IKundHistorieService
    {
        public KundHistorieImplementation() : base(new KundHistorieMapper())
        {
        }

        public KundHistorieImplementation(IKundHistorieMapper mapper) : base(mapper)
        {
        }

        public KundHistorieImplementation(IKundHistorieMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public System.Collections.Generic.IList<GlobaleDefinitionen.KundHistorie> HoleHistorie(GlobaleDefinitionen.ServerParameter parameter, int keyKund)
        {
            IList<KundHistorie> kundenHistorie = Mapper.HoleHistorie(parameter, keyKund);
            foreach (var kundHistory in kundenHistorie)
            {
                switch (kundHistory.Buchart)
                {
                    // Each listed Buchart gets its own rule; every other value becomes "U".
                    case 16:
                        kundHistory.Vorgang = "R";
                        break;
                    case 18:
                        _SetzeVorgangRuecknahme(kundenHistorie, kundHistory);
                        break;
                    case 9:
                        _SetzeVorgangVerkauft(kundenHistorie, kundHistory);
                        break;
                    default:
                        kundHistory.Vorgang = "U";
                        break;
                }
            }
            // Example: a Buchart 9 entry and a Buchart 18 entry with negative Menge, alike in
            // article, date, size and seller, come out as "AV" and "DL", so only the "AV" row
            // remains.
            return kundenHistorie.Where(x => x.Vorgang != "DL").ToList();
        }

		private void _SetzeVorgangRuecknahme(IEnumerable<KundHistorie> liste, KundHistorie kundHistory)
		{
			// A zero quantity matches neither branch and leaves Vorgang as the mapper delivered
			// it.
			if (kundHistory.Menge<0)
			{
				// A negative entry is dropped (marked "DL") when a Buchart 9 entry with the same
				// article, sale date, size and seller exists; otherwise it stays as "AR".
				if (liste.Where(x => x.Artikelnr == kundHistory.Artikelnr)
							.Any(x => x.Buchart == 9 &&
									  x.Verkaufsdatum == kundHistory.Verkaufsdatum &&
									  x.Groesse == kundHistory.Groesse && x.VerkaeuferNr == kundHistory.VerkaeuferNr))
				{
					kundHistory.Vorgang = "DL";
				}
				else
				{
					kundHistory.Vorgang = "AR";
				}
			}
			else if (kundHistory.Menge>0)
			{
				kundHistory.Vorgang = "A";
			}
		}

		private void _SetzeVorgangVerkauft(IEnumerable<KundHistorie> liste, KundHistorie kundHistory)
		{
			// This is the mirror check of the one for Buchart 18: a matching negative Buchart 18
			// entry turns this entry into "AV".
			if (liste.Where(x => x.Artikelnr == kundHistory.Artikelnr)
						.Where(x => x.Verkaufsdatum == kundHistory.Verkaufsdatum &&
									x.Groesse == kundHistory.Groesse && 
									x.Menge < 0 &&
									x.VerkaeuferNr == kundHistory.VerkaeuferNr && 
									x.Buchart == 18).Any())
			{
				kundHistory.Vorgang = "AV";
			}
			else 
			{
				kundHistory.Vorgang = "V";
			}
		}
	}
}
