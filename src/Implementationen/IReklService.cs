/*
 * Adds to the WCF contract for Rekl one ErstelleNeuesElement that takes only the server
 * parameters.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IReklService : IImplementation<Rekl>
    {
        [OperationContract]
        Rekl ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
