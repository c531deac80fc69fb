/*
 * WCF service contract for Einstellung records, adding a save-or-update of a whole list, with
 * ServerParameter as the second argument.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IEinstellungService : IImplementation<Einstellung>
    {
        [OperationContract]
        FehlerObjekt SpeichereOderAktualisiereListe(IList<Einstellung> einstellungen, ServerParameter serverParameter);
    }
}
