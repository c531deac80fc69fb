/*
 * Size search service whose behaviour all comes from ImplementationenBasis; the constructors only
 * choose the mapper (a new GroesseSucheMapper by default) and optionally a session factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class GroesseSucheImplementation : ImplementationenBasis<GroesseSuche, IGroesseSucheMapper>, IGroesseSucheService
    {
        public GroesseSucheImplementation() : this(new GroesseSucheMapper())
        {
        }

        public GroesseSucheImplementation(IGroesseSucheMapper mapper) : base(mapper)
        {
        }

        public GroesseSucheImplementation(IGroesseSucheMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
    }
}
