/*
 * WCF service contract for Anar records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAnarService : IImplementation<Anar>
    {
    }
}
