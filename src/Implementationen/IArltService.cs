/*
 * WCF service contract for Arlt records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IArltService : IImplementation<Arlt>
    {
    }
}
