/*
 * WCF service contract over Fedas entries, adding a check of whether a given Fedas string is
 * valid.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFedasService : IImplementation<Fedas>
    {
        [OperationContract]
        bool IstFedasGueltig(ServerParameter parameter, string fedas);
    }
}
