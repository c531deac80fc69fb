/*
 * Land service contract adding an existence check for a land string and a lookup of the Land that
 * matches an isoLand string.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ILandService : IImplementation<Land>
    {
        [OperationContract]
        bool IstLandVorhanden(ServerParameter serverParameter, string land);

        [OperationContract]
        Land ErmittelDbLandAusIsoLand(ServerParameter serverParameter, string isoLand);
    }
}
