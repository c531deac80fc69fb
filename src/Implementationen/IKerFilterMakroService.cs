/*
 * KerFilterMakro service contract adding Hole, which returns a single element selected by its
 * bezeichnung string.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKerFilterMakroService : IImplementation<KerFilterMakro>
    {
        [OperationContract]
        KerFilterMakro Hole(ServerParameter serverParameter, string bezeichnung);
    }
}
