/*
 * WCF service contract for Bril records whose operations, unlike the other contracts here, take no
 * ServerParameter. It deletes a list, queries by day span or dealer id, and saves a path.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBrilService : IImplementation<Bril>
    {
        [OperationContract]
        FehlerObjekt LoescheListe(IList<Bril> liste);

        [OperationContract]
        IList<Bril> HoleAlleFuerZeitraum(int tage);

        [OperationContract]
        IList<Bril> HoleAlleFuerHaendlerId(string haendlerId);

        [OperationContract]
        FehlerObjekt SpeicherePfadFuer(string haendlerId, string pfad);
    }
}
