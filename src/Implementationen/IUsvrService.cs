/*
 * Adds to the WCF contract for Usvr HoleUserdaten, which takes a list of Filterkriterium and
 * returns the resulting Usvr rows as an ObservableCollection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IUsvrService : IImplementation<Usvr>
    {
        [OperationContract]
        ObservableCollection<Usvr> HoleUserdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
    }
}
