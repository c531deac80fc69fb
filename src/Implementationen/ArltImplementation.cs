/*
 * Gives data access to Arlt records by binding the shared ImplementationenBasis logic to an
 * IArltMapper. Without arguments, it uses a new ArltMapper.
 */
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
	public class ArltImplementation : ImplementationenBasis <Arlt, IArltMapper>, IArltService
    {

        public ArltImplementation() : this(new ArltMapper())
        {
        }

        public ArltImplementation(IArltMapper mapper)
            : base(mapper)
        {
        }

        public ArltImplementation(IArltMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper,  sessionFactory)
        {
        }

    }
}
