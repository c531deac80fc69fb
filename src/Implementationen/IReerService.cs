/*
 * Adds to the WCF contract for Reer one ErstelleNeuesElement that takes only the server
 * parameters.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IReerService : IImplementation<Reer>
    {
        [OperationContract]
        Reer ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
