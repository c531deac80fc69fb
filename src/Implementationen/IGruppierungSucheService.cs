/*
 * GruppierungSuche service contract with a text search that takes a search string and a maximum
 * number of hits.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IGruppierungSucheService : IImplementation<GruppierungSuche>
    {
        [OperationContract]
        ObservableCollection<GruppierungSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);
    }
}
