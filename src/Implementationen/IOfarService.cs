/*
 * Ofar service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Ofar.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IOfarService : IImplementation<Ofar>
    {
        [OperationContract]
        Ofar ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
