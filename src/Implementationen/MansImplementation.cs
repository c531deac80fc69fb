#region

using System;
using System.ServiceModel;

using ElvoNex;
using ElvoNex.Datenzugriff;

using GlobaleDefinitionen;

#endregion

namespace Implementationen
{
    /// <summary>
    /// Die Implementation beschreibt die Schnittstelle zwischen den Serveranwender-Methoden und dem Mapper.
    /// In diesem Falle wird das Interface IDatenMapper&lt;MansMapper> implementiert. Die Methoden herunter bis
    /// zum nächsten Methoden-Kommentar überschreiben dabei die Basis-Implementation.
    /// </summary>
    public class MansImplementation : ImplementationenBasis<Mans, IMansMapper>, IMansService
    {
        #region Konstruktoren

        /// <summary>
        /// Der einzige Konstruktor der Standard-Implementierung. Hier wird die Standard-Implementation des Mappers geladen.
        /// </summary>
        public MansImplementation() : base(DatenMapperFabrik.Erzeuge<IMansMapper>()) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebener Mapper kann damit übergeben werden.
        /// Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        public MansImplementation(IMansMapper mapper) : base(mapper) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebender Mapper als auch eine Session kann damit 
        /// übergeben werden. Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        /// <param name="sessionFactory">Die Session bestimmt, welche Verbindung genutzt wird. In diesem Falle kann das Mapper-Objekt</param>
        /// simuliert werden.
        public MansImplementation(IMansMapper mapper,IDbSessionFactory sessionFactory) : base(mapper,sessionFactory) { }
        #endregion

        /// <summary>
        /// Initialisiert die Implementation bzw. das genutzte Mapper-Objekt mit einem spezifischen Datenzugriff (hier: DbZugriff).
        /// Wenn benötigt, können initial benötigte Parameter, wie z.B. der Anwender übergeben werden.
        /// </summary>
        /// <param name="dbZugriff">Dieser wird benötigt, um Implementation und Mapper zu initisalisieren.</param>
        public override void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            // This override does not call the base method, so these two steps replace whatever the
            // base version does. The mapper is initialized before the field is set, so if
            // InitialisiereMapper throws, _DbZugriff keeps its previous value.
            Mapper.InitialisiereMapper(dbZugriff);
            _DbZugriff = dbZugriff;
        }
        /// <summary>
        /// Benötigt werden Werte vom Server ohne Mandantennummer, die für den Client initial nötig sind, um bestimmte Rechen- und Sichtvorgänge im Client zu betrachten.
        /// </summary>
        /// <param name="parameter">Das gesonderte ServerParameter Objekt enthält alle Parameter, die bei sämtlichen Anfragen mitübergeben werden müssen. 
        /// Eines dieser Parameter ist der Mandant (int), welcher in diesem Falle gegen 0 ersetzt wird.</param>
        /// <returns>GlobaleDefinitionen.Mans mit Werten berechtigt.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Mans HoleStandardwerteMitBezeichnung(ServerParameter parameter)
        {
            // There is no try/catch here, so any mapper exception propagates straight to the
            // service caller and is not logged by this class.
            return Mapper.HoleStandardwerteMitBezeichnung(parameter);
        }

        /// <summary>
        /// Dient zur Speicherung der Mandantestammdaten in die Mapper Datenbank.
        /// </summary>
        /// <param name="parameter">Das gesonderte ServerParameter Objekt enthält alle Parameter, die bei sämtlichen Anfragen mitübergeben werden müssen. Es besteht aus dem Mandanten (int), dem ClientModus(byte), dem Anmeldekuerzel (string) sowie dem Editor (string) und der optional mitgeschicken UserId (int?).</param>
        /// <param name="mandantenstammdaten">GwvMandantendaten liefern Setup-Daten, die am Client in mand zusätzlich eingespeichert werden müssen, damit die Rechnung stimmt.</param>
        /// <returns>Gibt ein FehlerObjekt zurück, allerdings nur sicherheitshalber. Wird kein Fehler gerfunden, so ist das FehlerObjekt leer. Wird ein Mapperfehler im Log, ein Serverfehler oder ein Datenbankfehler entdeckt, gibt er diese zurück.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereGwvMandantenstammdaten(ServerParameter parameter,GwvMandantendaten mandantenstammdaten)
        {
            // Failures are returned as a FehlerObjekt rather than thrown, so the client always
            // receives an error object.
            try
            {
                // Save problems that the mapper does not throw are collected in
                // AktuelleFehlermeldungen and read on the next line.
                Mapper.SpeichereGwvMandantenstammdaten(parameter, mandantenstammdaten);
                // A null error object becomes an empty FehlerObjekt, meaning success.
                return Mapper.AktuelleFehlermeldungen ?? new FehlerObjekt();
            }
            catch (Exception ex)
            {
                // The full exception, with its stack trace, is kept only in the log.
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                // Only ex.Message goes back to the client, not the stack trace.
                return new FehlerObjekt(ex.Message);
            }   
        }
    }
}
