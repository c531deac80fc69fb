/*
 * Adds to the WCF contract for Rela one ErstelleNeuesElement that takes only the server
 * parameters.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IRelaService : IImplementation<Rela>
    {
        [OperationContract]
        Rela ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
