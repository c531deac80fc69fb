/*
 * Adds to the WCF contract for Zaar a lookup by a byte zahlungsart, a lookup by zaarBez, and
 * ErstelleNeuesElement taking a bezeichnung and the flag neuesElementSpeichern.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IZaarService : IImplementation<Zaar>
    {
        [OperationContract]
        Zaar LadeZahlungsart(ServerParameter serverParameter, byte zahlungsart);

        [OperationContract]
        Zaar LadeZahlungsartAnhandBezeichnung(ServerParameter serverParameter, string zaarBez);

        [OperationContract]
        Zaar ErstelleNeuesElement(ServerParameter serverParameter, string zaarBez, bool neuesElementSpeichern);
    }
}
