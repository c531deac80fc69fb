/*
 * Declares the WCF contract for SortierungSuche with one search that takes a search text and a
 * maximum hit count and returns an ObservableCollection.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ISortierungSucheService : IImplementation<SortierungSuche>
    {
        [OperationContract]
        ObservableCollection<SortierungSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);
    }
}
