/*
 * Napl service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Napl.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface INaplService : IImplementation<Napl>
    {
        [OperationContract]
        Napl ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
