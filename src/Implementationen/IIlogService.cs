/*
 * Service contract with a single operation that writes a log entry. Unlike most contracts here, it
 * does not extend IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IIlogService
    {
        [OperationContract]
        void SchreibeLogeintrag(ServerParameter parameter, string fehler);
    }
}
