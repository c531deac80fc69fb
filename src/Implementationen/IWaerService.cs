/*
 * Adds to the WCF contract for Waer IstWaehrungVorhanden, a yes-or-no check on one waer string.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IWaerService : IImplementation<Waer>
    {
        [OperationContract]
        bool IstWaehrungVorhanden(ServerParameter serverParameter, string waer);
    }
}
