/*
 * GroesseSuche service contract with a text search that takes a search string and a maximum number
 * of hits.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IGroesseSucheService : IImplementation<GroesseSuche>
    {
        [OperationContract]
        ObservableCollection<GroesseSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);
    }
}
