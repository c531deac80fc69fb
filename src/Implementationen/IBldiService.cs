/*
 * WCF service contract for Bldi records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBldiService : IImplementation<Bldi>
    {
    }
}
