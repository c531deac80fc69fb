/*
 * Adds to the WCF contract for Rema one ErstelleNeuesElement that takes only the server
 * parameters.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IRemaService : IImplementation<Rema>
    {
        [OperationContract]
        Rema ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
