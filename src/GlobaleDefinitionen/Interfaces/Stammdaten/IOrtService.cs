/*
 * A WCF contract whose one operation returns every Ort entry for the given server parameters.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen.Interfaces.Stammdaten
{
    [ServiceContract]
    public interface IOrtService
    {
        [OperationContract]
        ObservableCollection<Ort> HoleAlleOrte(ServerParameter serverParameter);
    }
}
