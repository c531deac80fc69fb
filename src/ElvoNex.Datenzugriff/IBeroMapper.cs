/*
 * Bero mapper adding a filtered role list and SindRollenDefiniert, a bool check that needs only
 * server parameters.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBeroMapper : IDatenMapper<Bero>
    {
        ObservableCollection<Bero> HoleAlleRollenFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        bool SindRollenDefiniert(ServerParameter parameter);
    }
}
