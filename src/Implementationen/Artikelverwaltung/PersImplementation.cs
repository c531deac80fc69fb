/*
 * Data service for Pers records, built on ImplementationenBasis and its mapper. It adds filtered
 * loading, the highest personnel number, and an existence check that combines a number match with
 * a "not deleted" condition. As ISucheImplementation it turns a search text into filter criteria:
 * either a key alone, or a like-match on number or name combined with a key. The result is then
 * loaded through HoleAlleFuerFilter.
 */
#region Using

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

#endregion Using

namespace Implementationen
{
    public class PersImplementation : ImplementationenBasis<Pers, IPersMapper>, IPersService, IImplementation<Pers>,
        ISucheImplementation
    {
        #region Konstruktoren

        public PersImplementation() : this(new PersMapper())
        {
        }

        public PersImplementation(IPersMapper mapper)
            : base(mapper)
        {
        }

        public PersImplementation(IPersMapper mapper, IDbSessionFactory sessionFactory) :
            base(mapper, sessionFactory)
        {
        }

        #endregion

        #region Öffentliche Methoden

        public ObservableCollection<Pers> HoleMitBezeichnungFuerFilter(ServerParameter serverParameter,
            IList<Filterkriterium> filterkriterien)
        {
            return Mapper.HoleAlleMitBezeichnungFuerFilter(serverParameter, filterkriterien);
        }

        public decimal ErmittleMaxPersonalnummer(ServerParameter parameter)
        {
            return Mapper.ErmittleMaxPersonalnummer(parameter);
        }

        /// <summary>
        /// True only if the mapper returns a non-null, non-empty list for this number among records
        /// whose pers_deldat is null. Deleted records therefore do not count as present.
        /// </summary>
        public bool IstPersonalnummeVorhanden(ServerParameter parameter, decimal nummer)
        {
            var pers = Mapper.HoleAlleMitBezeichnungFuerFilter(parameter, _ErstellePersFilterKriterien(nummer));
            return (pers != null && pers.Any());
        }
        #endregion Öffentliche Methoden

        #region Private Methoden
        /// <summary>
        /// The two criteria are joined with Und: pers_pers equals the number and pers_deldat is
        /// null.
        /// </summary>
        private IList<Filterkriterium> _ErstellePersFilterKriterien(decimal nummer)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Und,
                    Tabellenfeld = "pers_pers",
                    Operator = Operator.Gleich,
                    Wert = nummer
                },
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Und,
                    Tabellenfeld = "pers_deldat",
                    Operator = Operator.IstNull
                }
            };
        }
        #endregion

        #region ISucheImplementation

        /// <summary>
        /// Always wraps the loaded list in a successful Ergebnis. The criteria come solely from
        /// suchText, as built by _ErstelleFilter.
        /// </summary>
        public Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(ServerParameter parameter, string suchText,
            int maximaleAnzahlTreffer,
            GruppierungsebeneTyp gruppierungsebeneTyp, string filter = "")
        {
            return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(
                new ObservableCollection<IAbbildung>(HoleAlleFuerFilter(parameter, _ErstelleFilter(suchText))));
        }

        /// <summary>
        /// Splits suchText on "@@@" and ignores empty pieces. Two pieces mean a pattern and a key;
        /// one piece means a key only; any other count produces no criteria.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilter(string suchText)
        {
            var filterkriterien = new List<Filterkriterium>();
            // Example: "Mei*@@@42" gives ["Mei*", "42"]. "@@@42" gives just ["42"] because the
            // empty piece is removed, so it is treated as a key-only search.
            var teile = suchText.Split(new[] {"@@@"}, System.StringSplitOptions.RemoveEmptyEntries);
            if (teile.Count() == 2)
            {
                var kriteriumWert = teile[1];

                suchText = teile[0].ErsetzeSuchplatzhalter();

                // Groups two Oder criteria, pers_pers like the pattern or pers_bez like the
                // pattern, into one nested criterion. The group is then combined with the key
                // condition added next.
                var filterPers = new Filterkriterium
                {
                    FilterListe = new List<Filterkriterium>
                    {
                        new Filterkriterium
                        {
                            Filtertyp = Filtertyp.Oder,
                            Operator = Operator.Like,
                            Tabellenfeld = "pers_pers",
                            Wert = suchText
                        },
                        new Filterkriterium
                        {
                            Filtertyp = Filtertyp.Oder,
                            Operator = Operator.Like,
                            Tabellenfeld = "pers_bez",
                            Wert = suchText
                        }
                    }
                };
                filterkriterien.Add(filterPers);
                filterkriterien.Add(new Filterkriterium
                {
                    Filtertyp = Filtertyp.Und,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "pers_key_pers",
                    Wert = kriteriumWert
                });
            }
            else if (teile.Count() == 1)
            {
                // With one piece, the whole text is compared for equality with pers_key_pers, e.g.
                // "42" matches only key 42.
                var kriteriumWert = teile[0];
                filterkriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich,
                    "pers_key_pers", kriteriumWert));
            }
            return filterkriterien;
        }
        #endregion
    }
}
