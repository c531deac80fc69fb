/*
 * WCF contract for choosing suppliers: the generic operations plus a lookup driven by the search
 * text in a StLiefSuche.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IStLiefAuswahlService : IImplementation<StLiefAuswahl>
    {
        [OperationContract]
        ObservableCollection<StLiefAuswahl> SucheLieferantenFuer(ServerParameter parameter, StLiefSuche stLiefSuche);
    }
}
