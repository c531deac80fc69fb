/*
 * Declares a WCF service contract over Aein objects that extends IImplementation<Aein> with
 * remotely callable operations. Every operation here takes a ServerParameter as well as its own
 * arguments.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Einstellungenverwaltung;

namespace Implementationen
{
    /// <summary>
    /// WCF exposes only members marked with OperationContract, so any method added here needs that
    /// attribute too.
    /// </summary>
    [ServiceContract]
    public interface IAeinService : IImplementation<Aein>
    {
        /// <summary>
        /// Sends the whole collection in one call and reports the outcome through the returned
        /// FehlerObjekt.
        /// </summary>
        [OperationContract]
        FehlerObjekt SpeichereAlle(ObservableCollection<Aein> artikelEinstellungen, ServerParameter parameter);

        [OperationContract]
        IList<string> ErmittleSichtbareKennzahlenFelder(ServerParameter parameter, IList<string> werte);

        [OperationContract]
        ObservableCollection<string> HoleAnzuzeigendeAttribute(ServerParameter parameter);

        [OperationContract]
        ObservableCollection<string> HolePflichtAttributeFuer(ServerParameter parameter, string kontext);

        /// <summary>
        /// Takes both a context and a list of field names, whereas HolePflichtAttributeFuer takes
        /// only the context.
        /// </summary>
        [OperationContract]
        ObservableCollection<string> HoleSchluessellisteFuer(ServerParameter parameter, string kontext, IList<string> feldnamen);

        [OperationContract]
        ObservableCollection<Aein> HoleMerkmaleFuer(ServerParameter parameter, string bezeichnung);

        [OperationContract]
        bool HoleMarktplaetzeAnzeigen(ServerParameter parameter);
    }
}
