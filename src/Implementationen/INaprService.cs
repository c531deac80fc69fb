/*
 * Napr service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Napr.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface INaprService : IImplementation<Napr>
    {
        [OperationContract]
        Napr ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
