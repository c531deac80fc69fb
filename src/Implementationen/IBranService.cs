/*
 * WCF service contract for Bran records, adding an operation that creates a new element.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBranService : IImplementation<Bran>
    {
        [OperationContract]
        Bran ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
