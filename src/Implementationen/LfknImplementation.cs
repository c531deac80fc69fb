#region

using System;
using System.Collections.Generic;
using System.ServiceModel;

using ElvoNex;
using ElvoNex.Datenzugriff;

using GlobaleDefinitionen;

#endregion

namespace Implementationen
{
    /// <summary>
    /// Die Implementation beschreibt die Schnittstelle zwischen den Serveranwender-Methoden und dem Mapper.
    /// In diesem Falle wird das Interface IDatenMapper&lt;LfknMapper> implementiert. Die Methoden herunter bis
    /// zum nächsten Methoden-Kommentar überschreiben dabei die Basis-Implementation.
    /// </summary>
    public class LfknImplementation : ImplementationenBasis<Lfkn, ILfknMapper>, ILfknService
    {
        #region Konstruktoren

        /// <summary>
        /// Der einzige Konstruktor der Standard-Implementierung. Hier wird die Standard-Implementation des Mappers geladen.
        /// </summary>
        public LfknImplementation() : base(new LfknMapper()) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebener Mapper kann damit übergeben werden.
        /// Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        public LfknImplementation(ILfknMapper mapper) : base(mapper) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebender Mapper als auch eine Session kann damit 
        /// übergeben werden. Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        /// <param name="sessionFactory">Die Session bestimmt, welche Verbindung genutzt wird. In diesem Falle kann das Mapper-Objekt</param>
        /// simuliert werden.
        public LfknImplementation(ILfknMapper mapper,IDbSessionFactory sessionFactory) : base(mapper,sessionFactory) { }
        #endregion
        
        /// <summary>
        /// HoleFilialenFuerLieferant bezieht alle Filialen, die von Lieferanten referenziert werden sowie die Filiale 0, die physikalisch im DbMandant mitgeliefert wird.
        /// </summary>
        /// <param name="parameter">Das gesonderte ServerParameter Objekt enthält alle Parameter, die bei sämtlichen Anfragen mitübergeben werden müssen. Es besteht aus dem Mandanten (int), dem ClientModus(byte), dem Anmeldekuerzel (string) sowie dem Editor (string) und der optional mitgeschicken UserId (int?).</param>
        /// <param name="keyLief">KeyLief gibt an, von welchem Lieferanten die Filialen gezogen werden sollen.</param>
        /// <returns>Ohne Ergebnis wird null zurückgegeben. Andernfalls eine IList aus Lfkn-Filialen.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Lfkn> HoleFilialenFuerLieferant(ServerParameter parameter,int keyLief)
        {
            // Any exception from the mapper is caught here so the service call itself never
            // faults. The caller then gets null, which is also the documented value for "no
            // result", so null cannot tell a failure apart from an empty lookup.
            try
            {
                return Mapper.HoleFilialenFuerLieferant(parameter, keyLief);
            }
            catch (Exception ex)
            {
                // The exception is written under the caller's UserId, which may be null, with the
                // fixed tag "IPOS". It is swallowed after this, so this log entry is the only
                // trace of the failure.
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                // The caller receives null here in place of the IList.
                return null;
            }
        }
    }
}
