/*
 * Extends the StKundAuswahl mapper contract with HoleSuchergebnis, which takes a list of filter
 * criteria and returns an ObservableCollection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IStKundAuswahlMapper : IDatenMapper<StKundAuswahl>
    {
        ObservableCollection<StKundAuswahl> HoleSuchergebnis(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
    }
}
