/*
 * Fkat mapper adding HoleAlleSortiert plus a distinct variant, both needing only server
 * parameters.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFkatMapper : IDatenMapper<Fkat>
    {
        ObservableCollection<Fkat> HoleAlleSortiert(ServerParameter serverParameter);

        ObservableCollection<Fkat> HoleAlleSortiertDistinct(ServerParameter serverParameter);
    }
}
