/*
 * WCF service contract for Ferl records, adding two loads of all entries: one sorted, and one
 * sorted and grouped.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFerlService : IImplementation<Ferl>
    {
        [OperationContract]
        ObservableCollection<Ferl> AlleSortiertLaden(ServerParameter serverParameter);

        [OperationContract]
        ObservableCollection<Ferl> AlleSortiertUndGruppiertLaden(ServerParameter serverParameter);
    }
}
