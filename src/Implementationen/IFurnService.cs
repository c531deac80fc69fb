/*
 * WCF service contract for Furn records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFurnService : IImplementation<Furn>
    {
    }
}
