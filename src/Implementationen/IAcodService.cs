/*
 * WCF service contract for Acod records, adding an operation that creates a new element.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAcodService : IImplementation<Acod>
    {
        [OperationContract]
        Acod ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
