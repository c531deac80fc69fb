/*
 * WCF service contract for Funt records. It searches by a label search string and loads all
 * entries either sorted or sorted and grouped.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFuntService : IImplementation<Funt>
    {
        [OperationContract]
        ObservableCollection<Funt> HoleNachBezeichnung(ServerParameter serverParameter, string suchString);

        [OperationContract]
        ObservableCollection<Funt> AlleSortiertLaden(ServerParameter serverParameter);

        [OperationContract]
        ObservableCollection<Funt> AlleSortiertUndGruppiertLaden(ServerParameter serverParameter);
    }
}
