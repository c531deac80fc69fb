/*
 * Jzkz service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Jzkz.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IJzkzService : IImplementation<Jzkz>
    {
        [OperationContract]
        Jzkz ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
