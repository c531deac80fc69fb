using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;

namespace Implementationen
{
    public class PraeImplementation : ImplementationenBasis<Prae, IPraeMapper>, IPraeService
    {

        public PraeImplementation(IPraeMapper mapper) : base(mapper)
        { }

        public PraeImplementation() : base(new PraeMapper())
        { }

        /// <summary>
        /// prüft, ob die gewünschte Prämie in der Datenbank vorhanden ist.
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="praemie"></param>
        /// <returns></returns>
        public bool IstPraemieVorhanden(ServerParameter serverParameter, string praemie)
        {
            // Null, empty or whitespace-only names count as absent, and the database is not
            // queried.
            if (string.IsNullOrWhiteSpace(praemie))
            {
                return false;
            }
            ObservableCollection<Prae> liste = Mapper.HoleAlleFuerFilter(serverParameter, _ErstelleFilter(praemie));
            // A null result from the mapper counts as not present, like an empty list.
            return liste != null && liste.Any();
        }

        /// <summary>
        /// liefert einen Filter, der sich auf die praemie bezieht.
        /// </summary>
        /// <param name="praemie"></param>
        /// <returns></returns>
        List<Filterkriterium> _ErstelleFilter(string praemie)
        {
            // Exact match on prae_praemie with the input as given; nothing here trims it or
            // ignores case.
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Normal,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "prae_praemie",
                    Wert= praemie
                }
            };
        }
    }
}
