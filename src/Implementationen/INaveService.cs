/*
 * Nave service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Nave.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface INaveService : IImplementation<Nave>
    {
        [OperationContract]
        Nave ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
