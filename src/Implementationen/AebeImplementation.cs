/*
 * Gives data access to Aebe records by binding the shared ImplementationenBasis logic to an
 * IAebeMapper. Without arguments, it uses a new AebeMapper.
 */
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
	public class AebeImplementation : ImplementationenBasis <Aebe, IAebeMapper>, IAebeService
    {

        public AebeImplementation() : this(new AebeMapper())
        {
        }

        public AebeImplementation(IAebeMapper mapper)
            : base(mapper)
        {
        }

        public AebeImplementation(IAebeMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper,  sessionFactory)
        {
        }

    }
}
