/*
 * WCF service contract for Anre records, adding a lookup that returns a collection of entries for
 * a salutation text.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAnreService : IImplementation<Anre>
    {
        [OperationContract]
        ObservableCollection<Anre> ErmittleSchluesselFuerDieAnrede(ServerParameter serverParameter, string anrede);
    }
}
