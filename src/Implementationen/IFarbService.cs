/*
 * WCF service contract for Farb records. It lists single-digit or two-digit entries, returns the
 * standard colour and creates a new element.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFarbService : IImplementation<Farb>
    {
        [OperationContract]
        ObservableCollection<Farb> HoleAlleEinstellig(ServerParameter parameter);

        [OperationContract]
        ObservableCollection<Farb> HoleAlleZweistellig(ServerParameter parameter);

        [OperationContract]
        Farb HoleStandardFarbe(ServerParameter parameter);

        [OperationContract]
        Farb ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
