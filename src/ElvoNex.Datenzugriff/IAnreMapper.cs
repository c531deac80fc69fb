/*
 * Anre mapper adding ErmittleSchluesselFuerAnrede, which takes an anrede string and returns an
 * observable collection of Anre.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAnreMapper : IDatenMapper<Anre>
    {
        ObservableCollection<Anre> ErmittleSchluesselFuerAnrede(ServerParameter parameter, string anrede);
    }
}
