/*
 * WCF service contract for Akti records, adding creation of a new action whose outcome is a
 * FehlerObjekt.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAktiService : IImplementation<Akti>
    {
        [OperationContract]
        FehlerObjekt ErzeugeNeueAktion(ServerParameter parameter, Akti akti);
    }
}
