using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Klasse FtextImplementation von der Basisklasse ImplementationenBasis des Namespaces Implementationen
    /// </summary>
    public class FtextImplementation : ImplementationenBasis<Ftext, IFtextMapper>, IFtextService
    {
        /// <summary>
        /// Erstellt eine neue Instanz der Klasse FtextImplementation
        /// </summary>
        public FtextImplementation() : base (new FtextMapper())
        {
        }

        /// <summary>
        /// Erstellt eine neue Instanz der Klasse FtextImplementation
        /// </summary>
        public FtextImplementation(IFtextMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Erstellt eine neue Instanz der Klasse FtextImplementation
        /// </summary>
        public FtextImplementation(
            IFtextMapper mapper,
            IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

    }
}
