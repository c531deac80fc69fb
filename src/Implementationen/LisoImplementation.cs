#region

using ElvoNex;
using ElvoNex.Datenzugriff;

using GlobaleDefinitionen;

#endregion

namespace Implementationen
{
    /// <summary>
    /// Die Implementation beschreibt die Schnittstelle zwischen den Serveranwender-Methoden und dem Mapper.
    /// In diesem Falle wird das Interface IDatenMapper&lt;LisoMapper> implementiert. Die Methoden herunter bis
    /// zum nächsten Methoden-Kommentar überschreiben dabei die Basis-Implementation.
    /// </summary>
    public class LisoImplementation : ImplementationenBasis<Liso, ILisoMapper>, ILisoService
    {
        #region Konstruktoren

        /// <summary>
        /// Der einzige Konstruktor der Standard-Implementierung. Hier wird die Standard-Implementation des Mappers geladen.
        /// </summary>
        public LisoImplementation() : base(new LisoMapper()) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebener Mapper kann damit übergeben werden.
        /// Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        public LisoImplementation(ILisoMapper mapper) : base(mapper) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebender Mapper als auch eine Session kann damit 
        /// übergeben werden. Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        /// <param name="sessionFactory">Die Session bestimmt, welche Verbindung genutzt wird. In diesem Falle kann das Mapper-Objekt</param>
        /// simuliert werden.
        public LisoImplementation(ILisoMapper mapper,IDbSessionFactory sessionFactory) : base(mapper,sessionFactory) { }
        #endregion
    }
}
