/*
 * WCF service contract for Anla records, adding an operation that creates a new element.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAnlaService : IImplementation<Anla>
    {
        [OperationContract]
        Anla ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
