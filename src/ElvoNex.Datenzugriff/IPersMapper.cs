/*
 * Extends the Pers mapper contract with a collection read driven by a list of filter criteria. It
 * also adds ErmittleMaxPersonalnummer, which returns its maximum as a decimal rather than an int.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IPersMapper : IDatenMapper<Pers>
    {
        ObservableCollection<Pers> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        decimal ErmittleMaxPersonalnummer(ServerParameter parameter);
    }
}
