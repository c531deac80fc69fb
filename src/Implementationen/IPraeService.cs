/*
 * Prae service contract adding an existence check for a praemie string.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IPraeService : IImplementation<Prae>
    {
        [OperationContract]
        bool IstPraemieVorhanden(ServerParameter serverParameter, string praemie);
    }
}
