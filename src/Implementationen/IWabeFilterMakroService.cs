/*
 * Adds to the WCF contract for WabeFilterMakro a Hole that returns one WabeFilterMakro for a
 * bezeichnung.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IWabeFilterMakroService : IImplementation<WabeFilterMakro>
    {
        [OperationContract]
        WabeFilterMakro Hole(ServerParameter serverParameter, string bezeichnung);
    }
}
