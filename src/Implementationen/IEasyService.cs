/*
 * WCF service contract for Easy records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IEasyService : IImplementation<Easy>
    {
    }
}
