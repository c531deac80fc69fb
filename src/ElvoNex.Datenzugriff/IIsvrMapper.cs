/*
 * Isvr mapper adding HoleFuerBenutzer, keyed by a userId passed as a string.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IIsvrMapper : IDatenMapper<Isvr>
    {
        ObservableCollection<Isvr> HoleFuerBenutzer(ServerParameter parameter, string userId);
    }
}
