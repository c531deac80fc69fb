/*
 * WCF service contract for Blgm records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBlgmService : IImplementation<Blgm>
    {
    }
}
