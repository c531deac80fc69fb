/*
 * Mand service contract adding an operation that saves a mandKurz string and returns a
 * FehlerObjekt.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IMandService : IImplementation<Mand>
    {
        [OperationContract]
        FehlerObjekt SpeichereMandantenbezeichnung(ServerParameter serverParameter, string mandKurz);
    }
}
