/*
 * Okat service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Okat.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IOkatService : IImplementation<Okat>
    {
        [OperationContract]
        Okat ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
