/*
 * Kdat service contract with two extra reads, HoleAlleVerwendeten overall and for one keyKund,
 * both returning an ObservableCollection.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKdatService : IImplementation<Kdat>
    {
        [OperationContract]
        ObservableCollection<Kdat> HoleAlleVerwendeten(ServerParameter parameter);

        [OperationContract]
        ObservableCollection<Kdat> HoleAlleVerwendetenFuerKunde(ServerParameter parameter, int keyKund);
    }
}
