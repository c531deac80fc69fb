/*
 * Krka service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Krka.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKrkaService : IImplementation<Krka>
    {
        [OperationContract]
        Krka ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
