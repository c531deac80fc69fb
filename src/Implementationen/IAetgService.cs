/*
 * WCF service contract for Aetg records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAetgService : IImplementation<Aetg>
    {
    }
}
