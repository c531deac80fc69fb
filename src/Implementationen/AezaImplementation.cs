/*
 * Aeza service that declares only constructors, so all its behavior comes from
 * ImplementationenBasis; callers choose the default, a supplied mapper, or a mapper plus a session
 * factory.
 */
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class AezaImplementation : ImplementationenBasis<Aeza, IAezaMapper>, IAezaService
    {
        public AezaImplementation()
            : base(new AezaMapper())
        {
        }

        public AezaImplementation(IAezaMapper mapper)
            : base(mapper)
        {
        }
        public AezaImplementation(IAezaMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
    }
}
