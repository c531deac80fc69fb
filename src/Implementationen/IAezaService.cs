/*
 * WCF service contract for Aeza records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAezaService : IImplementation<Aeza>
    {
    }
}
