/*
 * Declares the WCF contract for StPersAuswahl with SuchePersonalFuer, which takes a
 * StPersSuchParameter and returns an ObservableCollection of StPersAuswahl.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IStPersAuswahlService : IImplementation<StPersAuswahl>
    {
        [OperationContract]
        ObservableCollection<StPersAuswahl> SuchePersonalFuer(ServerParameter parameter, StPersSuchParameter stPersSuchParameter);
    }
}
