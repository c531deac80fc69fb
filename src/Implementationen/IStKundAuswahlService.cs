/*
 * Declares the WCF contract for StKundAuswahl with SucheKundenFuer, which takes a StKundSuche and
 * returns an ObservableCollection of StKundAuswahl.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IStKundAuswahlService : IImplementation<StKundAuswahl>
    {
        [OperationContract]
        ObservableCollection<StKundAuswahl> SucheKundenFuer(ServerParameter parameter, StKundSuche stKundSuche);
    }
}
