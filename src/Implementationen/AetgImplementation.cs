/*
 * Aetg service that declares only constructors, so all its behavior comes from
 * ImplementationenBasis; callers choose the default, a supplied mapper, or a mapper plus a session
 * factory.
 */
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class AetgImplementation : ImplementationenBasis<Aetg, IAetgMapper>, IAetgService
    {
        public AetgImplementation()
            : base(new AetgMapper())
        {
        }

        public AetgImplementation(IAetgMapper mapper)
            : base(mapper)
        {
        }
        public AetgImplementation(IAetgMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
    }
}
