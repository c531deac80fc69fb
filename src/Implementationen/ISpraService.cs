/*
 * Adds to the WCF contract for Spra IstSpracheVorhanden, a yes-or-no check on one sprache string.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ISpraService : IImplementation<Spra>
    {
        [OperationContract]
        bool IstSpracheVorhanden(ServerParameter serverParameter, string sprache);
    }
}
