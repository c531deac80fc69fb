/*
 * Adds to the WCF contract for StartUpWerte LadeStartUpWerte, which returns one StartUpWerte for
 * the server parameters.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IStartUpService : IImplementation<StartUpWerte>
    {
        [OperationContract]
        StartUpWerte LadeStartUpWerte(ServerParameter serverParameter);
    }
}
