/*
 * WCF service contract for Form records, adding an operation that creates a new element.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFormService : IImplementation<Form>
    {
        [OperationContract]
        Form ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
