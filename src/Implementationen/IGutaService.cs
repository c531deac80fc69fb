/*
 * Guta service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Guta.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IGutaService : IImplementation<Guta>
    {
        [OperationContract]
        Guta ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
