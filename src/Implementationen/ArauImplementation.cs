using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="ArauService"/>.
    /// </summary>
    public class ArauImplementation : ImplementationenBasis<Arau, IArauMapper>, IArauService
    {
        #region Constructors.
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ArauImplementation"/>-Klasse.
        /// </summary>
        public ArauImplementation() : base(DatenMapperFabrik.Erzeuge<IArauMapper>())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ArauImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Arau-Mapper für die Datenbankvorgänge.</param>
        public ArauImplementation(IArauMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ArauImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">ArauMapper für die Datenbankvorgänge.</param>
        public ArauImplementation(IArauMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
        #endregion
    }
}
