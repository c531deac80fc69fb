/*
 * WCF service contract for Benu user records. It lists users by role filter criteria, requests a
 * new user id as a FehlerObjekt and checks whether a short user id exists.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBenuService : IImplementation<Benu>
    {
        [OperationContract]
        ObservableCollection<Benu> HoleAlleInRolle(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        FehlerObjekt HoleNeueUserId(ServerParameter parameter);

        [OperationContract]
        bool IstBenutzerVorhanden(ServerParameter serverParameter, short benuId);
    }
}
