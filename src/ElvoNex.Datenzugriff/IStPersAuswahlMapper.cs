using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Extends the StPersAuswahl mapper contract with HoleSuchergebnis, which takes a list of
    /// filter criteria and returns an ObservableCollection.
    /// </summary>
    public interface IStPersAuswahlMapper : IDatenMapper<StPersAuswahl>
    {
        ObservableCollection<StPersAuswahl> HoleSuchergebnis(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
    }
}
