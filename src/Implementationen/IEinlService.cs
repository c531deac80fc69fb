/*
 * WCF service contract for Einl records, adding an operation that creates a new element.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IEinlService : IImplementation<Einl>
    {
        [OperationContract]
        Einl ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
