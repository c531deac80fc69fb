/*
 * Declares the WCF contract for StBenuAuswahl with SucheBenutzerFuer, which takes a StBenuSuche
 * and returns an ObservableCollection of StBenuAuswahl.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IStBenuAuswahlService : IImplementation<StBenuAuswahl>
    {
        [OperationContract]
        ObservableCollection<StBenuAuswahl> SucheBenutzerFuer(ServerParameter parameter, StBenuSuche stBenuSuche);
    }
}
