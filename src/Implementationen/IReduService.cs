/*
 * Adds to the WCF contract for Redu one ErstelleNeuesElement that takes only the server
 * parameters.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IReduService : IImplementation<Redu>
    {
        [OperationContract]
        Redu ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
