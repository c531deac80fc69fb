/*
 * Provides the Refn service entirely through ImplementationenBasis, which gets a RefnMapper by
 * default or the mapper and session factory a caller supplies.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    public class RefnImplementation : ImplementationenBasis<Refn, IRefnMapper>, IRefnService, IImplementation<Refn>
    {
        public RefnImplementation() : base(new RefnMapper()) { }

        public RefnImplementation(IRefnMapper mapper) : base(mapper) { }

        public RefnImplementation(IRefnMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory) { }
        
    }
}
