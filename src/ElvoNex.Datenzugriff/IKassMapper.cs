/*
 * Kass mapper adding HoleEinfacheListeFuerFilter, a second filter read beside the inherited
 * HoleAlleFuerFilter.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKassMapper : IDatenMapper<Kass>
    {
        ObservableCollection<Kass> HoleEinfacheListeFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
    }
}
