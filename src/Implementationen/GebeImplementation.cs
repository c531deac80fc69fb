using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    /// <summary>
    /// Implementierung des GebeSerivice.
    /// </summary>
    public class GebeImplementation : ImplementationenBasis<Gebe, IGebeMapper>, IGebeService
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="GebeImplementation"/>.
        /// </summary>
        public GebeImplementation() : base(DatenMapperFabrik.Erzeuge<IGebeMapper>())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="GebeImplementation"/>.
        /// </summary>
        /// <param name="mapper">Mapper.</param>
        public GebeImplementation(IGebeMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="GebeImplementation"/>.
        /// </summary>
        /// <param name="mapper">Mapper.</param>
        /// <param name="sessionFactory">Die Abhängigkeit.</param>
        public GebeImplementation(IGebeMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
    }
}
