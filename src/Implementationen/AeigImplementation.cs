/*
 * Searches Aeig records by turning an encoded search string into filter criteria for the base
 * class's HoleAlleFuerFilter. The search text carries a free-text part and an aebe key separated
 * by "@@@". The free text becomes Like criteria on aeig_aeig and aeig_bez, and the key becomes an
 * equality criterion on aeig_key_aebe. The constructors choose the default mapper, a supplied
 * mapper, or a supplied mapper plus a session factory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    public class AeigImplementation : ImplementationenBasis<Aeig, IAeigMapper>, IAeigService, ISucheImplementation
    {
        public AeigImplementation()
            : base(new AeigMapper())
        {
        }

        public AeigImplementation(IAeigMapper mapper)
            : base(mapper)
        {
        }
        public AeigImplementation(IAeigMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
        #region Implementation of IAeigService

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, GruppierungsebeneTyp gruppierungsebeneTyp, string filter = "")
        {
            // Text without the separator is rejected with NotImplementedException instead of being
            // searched.
            if (!suchText.Contains("@@@"))
                throw new NotImplementedException("AeigSuche ohne Trennzeichen!?");

            return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(new ObservableCollection<IAbbildung>(HoleAlleFuerFilter(parameter, _ErstelleFilter(suchText))));
        }

        private IList<Filterkriterium> _ErstelleFilter(string suchText)
        {
            var filterkriterien = new List<Filterkriterium>();
            var suchParameter = suchText.Split(new[] { "@@@" }, StringSplitOptions.None);
            string keyAebe = suchParameter[1];
            if (suchParameter[0].Length > 0)
            {
                suchText = suchParameter[0].ErsetzeSuchplatzhalter();
                var filterkriterium = new Filterkriterium
                {
                    FilterListe =
                        new List<Filterkriterium>{ new Filterkriterium
                        {
                            Filtertyp = Filtertyp.CONTAINS,
                            Operator = Operator.Like,
                            Tabellenfeld = "aeig_aeig",
                            Wert = suchText
                        }, new Filterkriterium
                        {
                            Filtertyp = Filtertyp.CONTAINS,
                            Operator = Operator.Like,
                            Tabellenfeld = "aeig_bez",
                            Wert = suchText
                        }}
                };
                filterkriterien.Add(filterkriterium);
                filterkriterien.Add(new Filterkriterium{Filtertyp = Filtertyp.PASST, Operator = Operator.Gleich, Tabellenfeld = "aeig_key_aebe", Wert = keyAebe });
            }
            else
            {
                filterkriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.PASST, Operator.Gleich, "aeig_key_aebe", keyAebe));
            }

            return filterkriterien;
        }

        #endregion

    }
}
