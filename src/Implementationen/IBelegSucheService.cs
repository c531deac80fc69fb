/*
 * WCF service contract for document search, returning BelegSuche results for a search text and a
 * maximum hit count.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBelegSucheService : IImplementation<BelegSuche>
    {
        [OperationContract]
        ObservableCollection<BelegSuche> HoleSuchergebnisAlleBelege(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);
    }
}
