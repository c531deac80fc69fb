/*
 * Data service for Prak records. All behaviour comes from ImplementationenBasis; the three
 * constructors only choose whether the mapper comes from the factory or the caller, with an
 * optional session factory.
 */
#region Using

using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

#endregion Using

namespace Implementationen
{
    public class PrakImplementation : ImplementationenBasis<Prak, IPrakMapper>, IPrakService, IImplementation<Prak>
    {
        #region Konstruktoren

        public PrakImplementation() : base(DatenMapperFabrik.Erzeuge<IPrakMapper>())
        {
        }

        public PrakImplementation(IPrakMapper mapper)
            : base(mapper)
        {
        }

        public PrakImplementation(IPrakMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        #endregion
    }
}
