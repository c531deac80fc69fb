/*
 * Adds to the WCF contract for Reva a lookup by a versandart string, a lookup by a revaBez string,
 * and an ErstelleNeuesElement.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IRevaService : IImplementation<Reva>
    {
        [OperationContract]
        Reva LadeVersandart(ServerParameter serverParameter, string versandart);

        [OperationContract]
        Reva LadeVersandartAnhandBezeichnung(ServerParameter serverParameter, string revaBez);

        /// <summary>
        /// Unlike most creation operations here, this one takes a bezeichnung, an MwstTyp, a
        /// decimal and the flag neuesElementSpeichern.
        /// </summary>
        [OperationContract]
        Reva ErstelleNeuesElement(ServerParameter serverParameter, string revaBez, MwstTyp mwstTyp, decimal revaRevk, bool neuesElementSpeichern);
    }
}
