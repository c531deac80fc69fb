/*
 * IAbbildung search contract. HoleSuchergebnisFuer takes a search text, a hit limit, a
 * GruppierungsebeneTyp and an optional filter string, and returns its results wrapped in an
 * Ergebnis.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IIAbbildungSucheService : IImplementation<IAbbildung>
    {
        [OperationContract]
        Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, GruppierungsebeneTyp gruppierungsebeneTyp, string filter = "");
    }
}
