/*
 * WCF service contract for Aukt records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAuktService : IImplementation<Aukt>
    {
    }
}
