/*
 * Kube service contract that adds nothing to the shared IImplementation operations.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKubeService : IImplementation<Kube>
    {
    }
}
