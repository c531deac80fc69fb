/*
 * Lfkn service contract adding HoleFilialenFuerLieferant, which returns an IList for one keyLief.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ILfknService : IImplementation<Lfkn>
    {
        [OperationContract]
        IList<Lfkn> HoleFilialenFuerLieferant(ServerParameter parameter, int keyLief);
    }
}
