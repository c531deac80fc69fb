/*
 * Adds to the WCF contract for Risi HoleStandardRisiko and ErstelleNeuesElement, each taking only
 * the server parameters and returning one Risi.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IRisiService : IImplementation<Risi>
    {
        [OperationContract]
        Risi HoleStandardRisiko(ServerParameter parameter);

        [OperationContract]
        Risi ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
