/*
 * WCF service contract for Bero roles. It saves and deletes a role's user assignments, filters
 * roles and reports whether any role is defined.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBeroService : IImplementation<Bero>
    {
        /// <summary>
        /// Both assignment operations take the role object itself rather than a key and return a
        /// FehlerObjekt.
        /// </summary>
        [OperationContract]
        FehlerObjekt SpeicherBenutzerZurRolle(ServerParameter parameter, Bero rolle, IList<Benu> benutzer);

        [OperationContract]
        FehlerObjekt LoescheBenutzerZurRolle(ServerParameter parameter, Bero rolle);

        [OperationContract]
        ObservableCollection<Bero> HoleAlleRollenFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        bool SindRollenDefiniert(ServerParameter parameter);
    }
}
