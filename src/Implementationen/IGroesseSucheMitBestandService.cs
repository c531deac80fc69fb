/*
 * GroesseSuche service contract with one extra operation, HoleGroessenMitBestand, which filters by
 * an agruGg string and four integer keys and returns an observable GroesseSuche collection.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IGroesseSucheMitBestandService : IImplementation<GroesseSuche>
    {
        [OperationContract]
        ObservableCollection<GroesseSuche> HoleGroessenMitBestand(ServerParameter parameter, string agruGg, int keyAgru, int keyAaus, int keyFiliAbgebendeFili, int keyFiliUmsatzFili);
    }
}
