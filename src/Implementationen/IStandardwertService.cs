/*
 * Adds to the WCF contract for Standardwert one operation that takes a whole list of Standardwert
 * and returns a single FehlerObjekt, with the list before the server parameters.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IStandardwertService : IImplementation<Standardwert>
    {
        [OperationContract]
        FehlerObjekt SpeichereOderAktualisiereListe(IList<Standardwert> standardwerte, ServerParameter serverParameter);
    }
}
