/*
 * Kunde service contract keyed by keyKund. It loads one Kunde or its name, produces a new int
 * customer number, and offers BereinigeDubletten, which takes a source key and a target key and
 * returns a FehlerObjekt.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKundeService : IImplementation<Kunde>
    {
        [OperationContract]
        Kunde HoleKundeFuer(ServerParameter parameter, int keyKund);

        [OperationContract]
        int LadeNeueKundennummer(ServerParameter parameter);

        [OperationContract]
        string LadeKundenname(ServerParameter parameter, int keyKund);

        [OperationContract]
        FehlerObjekt BereinigeDubletten(ServerParameter parameter, int vonKeyKund, int anKeyKund);
    }
}
