/*
 * Futt service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Futt.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFuttService : IImplementation<Futt>
    {
        [OperationContract]
        Futt ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
