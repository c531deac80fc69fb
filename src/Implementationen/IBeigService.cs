/*
 * WCF contract for Beig rows: the generic operations plus creating a new element.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBeigService : IImplementation<Beig>
    {
        [OperationContract]
        Beig ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
