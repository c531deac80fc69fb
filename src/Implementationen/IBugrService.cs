/*
 * WCF service contract for Bugr records, adding an operation that creates a new element.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBugrService : IImplementation<Bugr>
    {
        [OperationContract]
        Bugr ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
