/*
 * Fhpt mapper with the same sorted and sorted-distinct pair of reads, both taking only server
 * parameters.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFhptMapper : IDatenMapper<Fhpt>
    {
        ObservableCollection<Fhpt> HoleAlleSortiert(ServerParameter serverParameter);

        ObservableCollection<Fhpt> HoleAlleSortiertDistinct(ServerParameter serverParameter);
    }
}
