/*
 * WCF service contract for Fkat records. It searches by a label search string and loads all
 * entries either sorted or sorted and grouped.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFkatService : IImplementation<Fkat>
    {
        [OperationContract]
        ObservableCollection<Fkat> HoleNachBezeichnung(ServerParameter serverParameter, string suchstring);

        [OperationContract]
        ObservableCollection<Fkat> AlleSortiertLaden(ServerParameter serverParameter);

        [OperationContract]
        ObservableCollection<Fkat> AlleSortiertUndGruppiertLaden(ServerParameter serverParameter);
    }
}
