/*
 * Kdzk service contract adding a SpeichereListe for one keyKund, exposed as
 * SpeichereListeFuerKunde so that it does not clash with the inherited operation.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKdzkService : IImplementation<Kdzk>
    {
        [OperationContract(Name = "SpeichereListeFuerKunde")]
        FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Kdzk> liste, int keyKund);
    }
}
