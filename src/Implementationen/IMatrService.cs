/*
 * Matr service contract: the shared IImplementation operations plus ErstelleNeuesElement, which
 * returns a new Matr.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IMatrService : IImplementation<Matr>
    {
        [OperationContract]
        Matr ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
