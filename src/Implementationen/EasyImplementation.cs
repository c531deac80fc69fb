/*
 * Binds Easy records to the shared generic base; the parameterless constructor creates an
 * EasyMapper, and the others take an injected mapper and optionally a session factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class EasyImplementation : ImplementationenBasis<Easy, IEasyMapper>, IEasyService
    {
        public EasyImplementation() : base (new EasyMapper())
        { }

        public EasyImplementation(IEasyMapper mapper) : base(mapper) 
        { }

        public EasyImplementation(IEasyMapper mapper, IDbSessionFactory sessionFactory) : base (mapper, sessionFactory)
        { }
    }
}
