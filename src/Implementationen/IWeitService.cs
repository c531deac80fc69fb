/*
 * Adds to the WCF contract for Weit one ErstelleNeuesElement that takes only the server
 * parameters.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IWeitService : IImplementation<Weit>
    {
        [OperationContract]
        Weit ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
