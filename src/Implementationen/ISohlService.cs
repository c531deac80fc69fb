/*
 * Adds to the WCF contract for Sohl one ErstelleNeuesElement that takes only the server
 * parameters.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ISohlService : IImplementation<Sohl>
    {
        [OperationContract]
        Sohl ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
