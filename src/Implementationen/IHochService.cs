/*
 * Hoch service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Hoch.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IHochService : IImplementation<Hoch>
    {
        [OperationContract]
        Hoch ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
