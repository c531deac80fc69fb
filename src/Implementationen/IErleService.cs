/*
 * WCF service contract for Erle records, adding an operation that creates a new element.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IErleService : IImplementation<Erle>
    {
        [OperationContract]
        Erle ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
