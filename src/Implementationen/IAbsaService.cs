/*
 * WCF service contract for Absa records, adding an operation that creates a new element.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAbsaService : IImplementation<Absa>
    {
        [OperationContract]
        Absa ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
