/*
 * WCF service contract for BenutzerRolle. It loads the assignment for a user or for a role and
 * lists all Bero roles and all Benu users.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBenutzerRollenService : IImplementation<BenutzerRolle>
    {
        [OperationContract]
        BenutzerRolle HoleFuerBenutzer(ServerParameter parameter, int benuter);

        [OperationContract]
        BenutzerRolle HoleFuerRolle(ServerParameter parameter, int rolle);

        [OperationContract]
        ObservableCollection<Bero> HoleAlleRollen(ServerParameter parameter);

        [OperationContract]
        ObservableCollection<Benu> HoleAlleBenutzer(ServerParameter parameter);
    }
}
