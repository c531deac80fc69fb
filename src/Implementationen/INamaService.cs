/*
 * Nama service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Nama.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface INamaService : IImplementation<Nama>
    {
        [OperationContract]
        Nama ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
