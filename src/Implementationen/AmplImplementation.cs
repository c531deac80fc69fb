/*
 * Binds Ampl records to the shared generic base; the parameterless constructor creates an
 * AmplMapper, and the others take an injected mapper and optionally a session factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class AmplImplementation : ImplementationenBasis<Ampl, IAmplMapper>, IAmplService
    {
        public AmplImplementation() : base (new AmplMapper())
        { }

        public AmplImplementation(IAmplMapper mapper) : base(mapper) 
        { }

        public AmplImplementation(IAmplMapper mapper, IDbSessionFactory sessionFactory) : base (mapper, sessionFactory)
        { }
    }
}
