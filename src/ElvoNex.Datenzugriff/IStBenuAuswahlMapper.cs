/*
 * Extends the StBenuAuswahl mapper contract with HoleSuchergebnis, which takes a list of filter
 * criteria and returns an ObservableCollection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IStBenuAuswahlMapper : IDatenMapper<StBenuAuswahl>
    {
        ObservableCollection<StBenuAuswahl> HoleSuchergebnis(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
    }
}
