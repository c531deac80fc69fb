using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="AuktService"/>.
    /// </summary>
    public class AuktImplementation : ImplementationenBasis<Aukt, IAuktMapper>, IAuktService
    {
        #region Constructors.

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AuktImplementation"/>-Klasse.
        /// </summary>
        public AuktImplementation() : base(new AuktMapper())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AuktImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Aukt-Mapper für die Datenbankvorgänge.</param>
        public AuktImplementation(IAuktMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AuktImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">AuktMapper für die Datenbankvorgänge.</param>
        public AuktImplementation(IAuktMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
        #endregion
    }
}
