using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Implementationsklasse für den DikuService
    /// </summary>
    public class DikuImplementation : ImplementationenBasis<Diku, IDikuMapper>, IDikuService
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DikuImplementation"/> Klasse.
        /// </summary>
        public DikuImplementation()
            : base(new DikuMapper())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DikuImplementation"/> Klasse.
        /// </summary>
        /// <param name="mapper">Der mapper, der für diese Implementation benutzt werden soll</param>
        public DikuImplementation(IDikuMapper mapper)
            : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DikuImplementation"/> Klasse.
        /// </summary>
        /// <param name="mapper">Der zu benutzende Mapper</param>
        /// <param name="sessionFactory">Die DbSessionFactory, die genutzt werden soll</param>
        public DikuImplementation(IDikuMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
    }
}
