/*
 * WCF service contract for Amko records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAmkoService : IImplementation<Amko>
    {
    }
}
