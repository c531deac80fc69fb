/*
 * Data service for Prap records. All behaviour comes from ImplementationenBasis; the three
 * constructors only choose whether the mapper comes from the factory or the caller, with an
 * optional session factory.
 */
#region Using

using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

#endregion Using

namespace Implementationen
{
    public class PrapImplementation : ImplementationenBasis<Prap, IPrapMapper>, IPrapService, IImplementation<Prap>
    {
        #region Konstruktoren

        public PrapImplementation() : base(DatenMapperFabrik.Erzeuge<IPrapMapper>())
        {
        }

        public PrapImplementation(IPrapMapper mapper)
            : base(mapper)
        {
        }

        public PrapImplementation(IPrapMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        #endregion
    }
}
