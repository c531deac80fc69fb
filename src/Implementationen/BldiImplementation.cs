using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Implementationsklasse für den BldiService
    /// </summary>
    public class BldiImplementation : ImplementationenBasis<Bldi, IBldiMapper>, IBldiService
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BldiImplementation"/> Klasse.
        /// </summary>
        public BldiImplementation()
            : base(new BldiMapper())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BldiImplementation"/> Klasse.
        /// </summary>
        /// <param name="mapper">Der mapper, der für diese Implementation benutzt werden soll</param>
        public BldiImplementation(IBldiMapper mapper)
            : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BldiImplementation"/> Klasse.
        /// </summary>
        /// <param name="mapper">Der zu benutzende Mapper</param>
        /// <param name="sessionFactory">Die DbSessionFactory, die genutzt werden soll</param>
        public BldiImplementation(IBldiMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
    }
}
