/*
 * GroesseSuche service contract adding HoleGroessenMitTransferbestand, which takes three integer
 * keys and returns an observable GroesseSuche collection.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IGroessenSucheMitTransferbestandService : IImplementation<GroesseSuche>
    {
        [OperationContract]
        ObservableCollection<GroesseSuche> HoleGroessenMitTransferbestand(ServerParameter parameter, int keyAgru, int keyAaus, int keyFiliBestand);
    }
}
