/*
 * Extends the Sais mapper contract with one parameterless collection read,
 * ErmittleSaisonsNachOptionen.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISaisMapper : IDatenMapper<Sais>
    {
        ObservableCollection<Sais> ErmittleSaisonsNachOptionen(ServerParameter parameter);
    }
}
