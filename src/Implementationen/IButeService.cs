/*
 * WCF service contract for Bute records, adding a lookup of a single entry by filter string.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IButeService : IImplementation<Bute>
    {
        [OperationContract]
        Bute HoleFuer(ServerParameter parameter, string filter);
    }
}
