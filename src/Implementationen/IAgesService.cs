/*
 * WCF service contract for Ages records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAgesService : IImplementation<Ages>
    {
    }
}
