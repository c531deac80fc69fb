/*
 * WCF service contract for Brei records, adding an operation that creates a new element.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBreiService : IImplementation<Brei>
    {
        [OperationContract]
        Brei ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
