/*
 * WCF service contract for FilialVorkommen, adding an operation for one branch key that reports
 * its outcome as a FehlerObjekt.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFilialVorkommenService : IImplementation<FilialVorkommen>
    {
        [OperationContract]
        FehlerObjekt ErmittleFilialVorkommen(ServerParameter serverParameter, int keyFili);
    }
}
