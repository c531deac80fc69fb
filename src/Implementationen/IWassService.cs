/*
 * Adds to the WCF contract for Wass one ErstelleNeuesElement that takes only the server
 * parameters.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IWassService : IImplementation<Wass>
    {
        [OperationContract]
        Wass ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
