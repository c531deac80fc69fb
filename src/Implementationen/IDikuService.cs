/*
 * WCF service contract for Diku records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IDikuService : IImplementation<Diku>
    {
    }
}
