/*
 * Kdat mapper adding HoleAlleVerwendeten, in one form without a key and in another restricted to
 * one keyKund.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKdatMapper : IDatenMapper<Kdat>
    {
        ObservableCollection<Kdat> HoleAlleVerwendeten(ServerParameter parameter);

        ObservableCollection<Kdat> HoleAlleVerwendetenFuerKunde(ServerParameter parameter, int keyKund);
    }
}
