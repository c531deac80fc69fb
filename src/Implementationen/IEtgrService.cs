/*
 * WCF service contract for Etgr records, adding a check whether a given label already exists.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IEtgrService : IImplementation<Etgr>
    {
        [OperationContract]
        bool PeuefeObBezeichnungVorhanden(ServerParameter parameter, string bezeichnung);
    }
}
