/*
 * Lkor service contract keyed by keyKund. It reads one Lkor, and it creates one from a passed-in
 * Lkor, returning a FehlerObjekt.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ILkorService : IImplementation<Lkor>
    {
        [OperationContract]
        Lkor HoleTreuepunkteFuer(ServerParameter serverParameter, int keyKund);

        [OperationContract]
        FehlerObjekt ErstelleNeuenTreuepunkteFuer(ServerParameter serverParameter, int keyKund, Lkor lkor);
    }
}
