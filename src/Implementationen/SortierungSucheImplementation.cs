/*
 * Supplies the fixed list of eight sort choices (number, description, Menge, Wert, sales quantity,
 * sales value, Rohertrag and Rohertrag in percent), each with a byte key from Sortierung and a
 * resource label.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;

using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;

using GlobaleDefinitionen;

namespace Implementationen
{
	public class SortierungSucheImplementation : ImplementationenBasis<SortierungSuche, ISortierungSucheMapper>, ISortierungSucheService
	{
		/// <summary>
		/// Passes a null mapper; HoleSuchergebnis never uses a mapper, so none is needed.
		/// </summary>
		public SortierungSucheImplementation()
			: this(null)
		{
		}

		public SortierungSucheImplementation(ISortierungSucheMapper mapper)
			: base(mapper)
		{
		}

		public SortierungSucheImplementation(ISortierungSucheMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override ObservableCollection<SortierungSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
		{
			// The parameter, search text and hit limit are all ignored; every call builds a new
			// collection, so a caller may change it without affecting other callers.
			return new ObservableCollection<SortierungSuche>
				{
					new SortierungSuche
						{
							KeySortierung = (byte)Sortierung.Nummer,
							SortierungBezeichnung = StaticsResourcen.Resourcen["Nummer"]
						},
					new SortierungSuche
						{
							KeySortierung = (byte)Sortierung.Bezeichnung,
							SortierungBezeichnung = StaticsResourcen.Resourcen["Bezeichnung"]
						},
					new SortierungSuche
						{
							KeySortierung = (byte)Sortierung.Menge,
							SortierungBezeichnung = StaticsResourcen.Resourcen["AQ"]
						},
					new SortierungSuche
						{
							KeySortierung = (byte)Sortierung.Wert,
							SortierungBezeichnung = StaticsResourcen.Resourcen["DB"]
						},
					new SortierungSuche
						{
							KeySortierung = (byte)Sortierung.UmsatzMenge,
							SortierungBezeichnung = StaticsResourcen.Resourcen["UmsatzMenge"]
						},
					new SortierungSuche
						{
							KeySortierung = (byte)Sortierung.Umsatz,
							SortierungBezeichnung = StaticsResourcen.Resourcen["UmsatzWert"]
						},
					new SortierungSuche
						{
							KeySortierung = (byte)Sortierung.Rohertrag,
							SortierungBezeichnung = StaticsResourcen.Resourcen["Rohertrag"]
						},
					new SortierungSuche
						{
							KeySortierung = (byte)Sortierung.RohertragProzent,
							SortierungBezeichnung = StaticsResourcen.Resourcen["RohertragProzent"]
						}
				};
		}
	}
}
