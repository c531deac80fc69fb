/*
 * Generic WCF contract over IAbbildung entries. It reads distinct entries through filter criteria,
 * saves a whole list for one Bero role and deletes that role's permissions.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Operationen für eine Berechtigungstabelle der Rollen.
    /// </summary>
    [ServiceContract]
    public interface IBerechtigungImplementation<T> : IImplementation<T> where T : IAbbildung
    {
        [OperationContract]
        ObservableCollection<T> HoleDistinct(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        /// <summary>
        /// Both writing operations are scoped to the given role and report through FehlerObjekt.
        /// </summary>
        [OperationContract]
        FehlerObjekt SpeichereAlle(ServerParameter parameter, IList<T> liste, Bero rolle);

        [OperationContract]
        FehlerObjekt LoescheBerechtigungenFuerRolle(ServerParameter parameter, Bero rolle);
    }
}
