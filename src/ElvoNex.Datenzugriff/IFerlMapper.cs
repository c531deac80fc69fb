/*
 * Ferl mapper adding two whole-table reads, HoleAlleSortiert and its Distinct variant, both taking
 * only server parameters.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFerlMapper : IDatenMapper<Ferl>
    {
        ObservableCollection<Ferl> HoleAlleSortiert(ServerParameter serverParameter);

        ObservableCollection<Ferl> HoleAlleSortiertDistinct(ServerParameter serverParameter);
    }
}
