/*
 * Kdza service contract adding a SpeichereListe for one keyKund, exposed as
 * SpeichereListeFuerKunde so that it does not clash with the inherited operation.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKdzaService : IImplementation<Kdza>
    {
        [OperationContract(Name = "SpeichereListeFuerKunde")]
        FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Kdza> attribute, int keyKund);
    }
}
