/*
 * Kdap service contract adding a list save for one keyKund and an address read by keyKund and an
 * optional keyKdap.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKdapService : IImplementation<Kdap>
    {
        /// <summary>
        /// Name gives this overload its own operation name, because WCF rejects a contract with two
        /// operations that are both named SpeichereListe.
        /// </summary>
        [OperationContract(Name = "SpeichereListeFuerKunde")]
        FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Kdap> ansprechpartner, int keyKund);

        [OperationContract]
        IList<Kdap> HoleAlleAnschriftenFuer(ServerParameter parameter, int keyKund, int? keyKdap);
    }
}
