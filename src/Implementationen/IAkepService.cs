/*
 * WCF service contract for Akep records, adding a lookup of Eckpreislagen for a given
 * home-currency string.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAkepService : IImplementation<Akep>
    {
        [OperationContract]
        IList<Akep> HoleEckpreislagen(ServerParameter serverParameter, string hauswaehrung);
    }
}
