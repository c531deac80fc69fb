/*
 * Passes the caller's filter criteria unchanged to HoleAlleFuerFilter for Kass rows, with no added
 * join and no hit limit argument.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KassMapper : DatenMapperBasis<Kass>, IKassMapper
    {
        public ObservableCollection<Kass> HoleEinfacheListeFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien);
        }
    }
}
