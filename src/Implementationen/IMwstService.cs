/*
 * Mwst service contract with four reads: one Mwst for a land and a short keyMwkz, one for a short
 * mwkzTyp, all entries for the mandant, and all entries for a land string.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IMwstService : IImplementation<Mwst>
    {
        [OperationContract]
        Mwst HoleFuerLandUndKey(ServerParameter parameter, string land, short keyMwkz);

        [OperationContract]
        Mwst HoleFuerMandantUndMwkzTyp(ServerParameter parameter, short mwkzTyp);

        [OperationContract]
        ObservableCollection<Mwst> HoleFuerMandant(ServerParameter parameter);

        [OperationContract]
        ObservableCollection<Mwst> HoleMwstFuerLand(ServerParameter parameter, string land);
    }
}
