/*
 * Serves Etgr records over the shared base implementation. Its constructors choose between a
 * directly built EtgrMapper, a given mapper, or a given mapper plus a session factory.
 */
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class EtgrImplementation : ImplementationenBasis<Etgr, IEtgrMapper>, IEtgrService
    {
        public EtgrImplementation() : base(new EtgrMapper())
        {
        }

        public EtgrImplementation(IEtgrMapper mapper): base(mapper)
        {
        }

        public EtgrImplementation(IEtgrMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool PeuefeObBezeichnungVorhanden(ServerParameter parameter, string bezeichnung)
        {
            return true;
        }
    }
}
