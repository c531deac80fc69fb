/*
 * KundHistorie service contract adding HoleHistorie, which returns an IList of entries for one
 * keyKund.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKundHistorieService : IImplementation<KundHistorie>
    {
        [OperationContract]
        IList<KundHistorie> HoleHistorie(ServerParameter parameter, int keyKund);
    }
}
