/*
 * WCF service contract for Aeik records, adding one operation that returns an ObservableCollection
 * of Aeik for the given server parameters.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Einstellungenverwaltung;

namespace Implementationen
{
    [ServiceContract]
    public interface IAeikService : IImplementation<Aeik>
    {
        [OperationContract]
        ObservableCollection<Aeik> HoleAlleMitBerechtigung(ServerParameter parameter);
    }
}
