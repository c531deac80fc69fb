/*
 * WCF service contract for customer-export filter macros, adding retrieval of one macro by its
 * label text.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IExportKundenFilterMakroService : IImplementation<ExportKundenFilterMakro>
    {
        [OperationContract]
        ExportKundenFilterMakro Hole(ServerParameter serverParameter, string bezeichnung);
    }
}
