/*
 * WCF service contract for Arau records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IArauService : IImplementation<Arau>
    {
    }
}
