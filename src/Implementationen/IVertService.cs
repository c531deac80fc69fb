/*
 * Adds to the WCF contract for Vert three operations: HolleAlleNichtManuelle returns an
 * ObservableCollection of Vert, HoleNeueVerteilungsnummer returns a FehlerObjekt, and a search
 * returns results.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IVertService : IImplementation<Vert>
    {
        [OperationContract]
        ObservableCollection<Vert> HolleAlleNichtManuelle(ServerParameter parameter);

        [OperationContract]
        FehlerObjekt HoleNeueVerteilungsnummer(ServerParameter parameter);

        /// <summary>
        /// Besides the search text and hit limit it takes a GruppierungsebeneTyp, returns
        /// IAbbildung items wrapped in an Ergebnis, and has an optional filter that defaults to an
        /// empty string.
        /// </summary>
        [OperationContract]
        Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, GruppierungsebeneTyp gruppierungsebeneTyp, string filter = "");
    }
}
