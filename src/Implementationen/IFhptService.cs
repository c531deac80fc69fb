/*
 * WCF service contract for Fhpt records, adding two loads of all entries: one sorted, and one
 * sorted and grouped.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFhptService : IImplementation<Fhpt>
    {
        [OperationContract]
        ObservableCollection<Fhpt> AlleSortiertLaden(ServerParameter serverParameter);

        [OperationContract]
        ObservableCollection<Fhpt> AlleSortiertUndGruppiertLaden(ServerParameter serverParameter);
    }
}
