/*
 * Kond service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Kond.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKondService : IImplementation<Kond>
    {
        [OperationContract]
        Kond ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
