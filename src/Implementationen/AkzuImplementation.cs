using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="AkzuService"/>.
    /// </summary>
    public class AkzuImplementation : ImplementationenBasis<Akzu, IAkzuMapper>, IAkzuService
    {
        #region Constructors.
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AkzuImplementation"/>-Klasse.
        /// </summary>
        public AkzuImplementation() : base(new AkzuMapper())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AkzuImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Akzu-Mapper für die Datenbankvorgänge.</param>
        public AkzuImplementation(IAkzuMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AkzuImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">AkzuMapper für die Datenbankvorgänge.</param>
        public AkzuImplementation(IAkzuMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
        #endregion
    }
}
