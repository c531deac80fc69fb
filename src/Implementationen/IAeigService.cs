/*
 * WCF service contract for Aeig records. ServiceKnownType registers Aeig so the serializer accepts
 * it where IAbbildung is declared in the search result.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    [ServiceKnownType(typeof(Aeig))]
    public interface IAeigService : IImplementation<Aeig>
    {
        /// <summary>
        /// The optional filter defaults to an empty string.
        /// </summary>
        [OperationContract]
        Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, GruppierungsebeneTyp gruppierungsebeneTyp, string filter = "");
    }
}
