/*
 * Lage service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Lage.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ILageService : IImplementation<Lage>
    {
        [OperationContract]
        Lage ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
