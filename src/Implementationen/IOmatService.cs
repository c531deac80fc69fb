/*
 * Omat service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Omat.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IOmatService : IImplementation<Omat>
    {
        [OperationContract]
        Omat ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
