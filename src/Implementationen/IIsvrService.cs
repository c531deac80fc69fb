/*
 * Isvr service contract. ErmittleServerNameFuer selects by a login string and takes no
 * ServerParameter.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IIsvrService : IImplementation<Isvr>
    {
        [OperationContract]
        Isvr ErmittleServerNameFuer(string login);
    }
}
