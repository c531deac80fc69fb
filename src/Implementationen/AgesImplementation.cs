/*
 * Ages service that declares only constructors, so all its behavior comes from
 * ImplementationenBasis; callers choose the default, a supplied mapper, or a mapper plus a session
 * factory.
 */
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class AgesImplementation : ImplementationenBasis<Ages, IAgesMapper>, IAgesService
    {
        public AgesImplementation()
            : base(new AgesMapper())
        {
        }

        public AgesImplementation(IAgesMapper mapper)
            : base(mapper)
        {
        }

        public AgesImplementation(IAgesMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
    }
}
