/*
 * GutscheinHistorie service contract. Both added operations take the same
 * GutscheinHistorieFilterParameter: one returns the matching entries and the other returns an
 * export as a string, each wrapped in an Ergebnis.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IGutscheinHistorieService : IImplementation<GutscheinHistorie>
    {
        [OperationContract]
        Ergebnis<ObservableCollection<GutscheinHistorie>> HoleGutscheinHistorie(ServerParameter serverParameter, GutscheinHistorieFilterParameter filterParameter);

        [OperationContract]
        Ergebnis<string> GutscheineHistorieExportieren(ServerParameter serverParameter, GutscheinHistorieFilterParameter filterParameter);
    }
}
