/*
 * Funt mapper adding sorted and sorted-distinct whole-table reads, both taking only server
 * parameters.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFuntMapper : IDatenMapper<Funt>
    {
        ObservableCollection<Funt> HoleAlleSortiert(ServerParameter serverParameter);

        ObservableCollection<Funt> HoleAlleSortiertDistinct(ServerParameter serverParameter);
    }
}
