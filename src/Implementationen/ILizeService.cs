/*
 * Lize service contract adding LadeLizenz, which returns one Lize from nothing but a
 * ServerParameter.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ILizeService : IImplementation<Lize>
    {
        [OperationContract]
        Lize LadeLizenz(ServerParameter parameter);
    }
}
