/*
 * WCF service contract for Akvk records, adding a query for all entries belonging to one supplier
 * key, keyLief.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAkvkService : IImplementation<Akvk>
    {
        [OperationContract]
        IList<Akvk> HoleAlleFuerLieferanten(ServerParameter serverParameter, int keyLief);
    }
}
