/*
 * Adds to the WCF contract for Trmk HoleHandelsmarke, which takes a bezeichnung and a key string,
 * and an ErstelleNeuesElement that takes only the server parameters.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ITrmkService : IImplementation<Trmk>
    {
        [OperationContract]
        Trmk HoleHandelsmarke(ServerParameter serverParameter, string bezeichnung, string key);

        [OperationContract]
        Trmk ErstelleNeuesElement(ServerParameter serverParameter);
    }
}
