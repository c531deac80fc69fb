/*
 * WCF service contract for Akzu records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAkzuService : IImplementation<Akzu>
    {
    }
}
