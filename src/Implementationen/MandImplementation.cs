#region

using System;

using ElvoNex;
using ElvoNex.Datenzugriff;

using GlobaleDefinitionen;

#endregion

namespace Implementationen
{
    /// <summary>
    /// Die Implementation beschreibt die Schnittstelle zwischen den Serveranwender-Methoden und dem Mapper.
    /// In diesem Falle wird das Interface IDatenMapper&lt;MandMapper> implementiert. Die Methoden herunter bis
    /// zum nächsten Methoden-Kommentar überschreiben dabei die Basis-Implementation.
    /// </summary>
    public class MandImplementation : ImplementationenBasis<Mand, IMandMapper>, IMandService
    {
        #region Konstruktoren

        /// <summary>
        /// Der einzige Konstruktor der Standard-Implementierung. Hier wird die Standard-Implementation des Mappers geladen.
        /// </summary>
        public MandImplementation() : base(DatenMapperFabrik.Erzeuge<IMandMapper>()) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebener Mapper kann damit übergeben werden.
        /// Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        public MandImplementation(IMandMapper mapper) : base(mapper) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebender Mapper als auch eine Session kann damit 
        /// übergeben werden. Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        /// <param name="sessionFactory">Die Session bestimmt, welche Verbindung genutzt wird. In diesem Falle kann das Mapper-Objekt</param>
        /// simuliert werden.
        public MandImplementation(IMandMapper mapper,IDbSessionFactory sessionFactory) : base(mapper,sessionFactory) { }
        #endregion

        /// <summary>
        /// Speichert die Kurzbezeichnung des Mandanten über den Mapper.
        /// </summary>
        /// <param name="serverParameter">Das gesonderte ServerParameter Objekt enthält alle Parameter, die bei sämtlichen Anfragen mitübergeben werden müssen. Es besteht aus dem Mandanten (int), dem ClientModus(byte), dem Anmeldekuerzel (string) sowie dem Editor (string) und der optional mitgeschicken UserId (int?).</param>
        /// <param name="mandKurz">Die zu speichernde Kurzbezeichnung des Mandanten.</param>
        /// <returns>Die aktuellen Fehlermeldungen des Mappers oder ein leeres FehlerObjekt.</returns>
        public FehlerObjekt SpeichereMandantenbezeichnung(ServerParameter serverParameter, string mandKurz)
        {
            try
            {
                // The mapper reports save problems through AktuelleFehlermeldungen rather than
                // through exceptions.
                Mapper.SpeichereMandantenbezeichnung(serverParameter, mandKurz);
                // A null error object from the mapper is turned into an empty FehlerObjekt, which
                // callers read as success.
                return Mapper.AktuelleFehlermeldungen ?? new FehlerObjekt();
            }
            catch (Exception ex)
            {
                // The exception is logged under the caller's UserId with the tag "IPOS" before it
                // leaves this method.
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                // Unlike most methods in these implementations, the exception is rethrown after
                // logging, so the caller gets a fault instead of a FehlerObjekt. A bare throw
                // keeps the original stack trace.
                throw;
            }
        }
    }
}
