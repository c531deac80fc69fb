/*
 * Naen service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Naen.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface INaenService : IImplementation<Naen>
    {
        [OperationContract]
        Naen ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
