#region

using System.Collections.ObjectModel;
using System.ServiceModel;

using ElvoNex.Datenzugriff;

using GlobaleDefinitionen;

#endregion

namespace Implementationen
{
    /// <summary>
    /// Die Implementation beschreibt die Schnittstelle zwischen den Serveranwender-Methoden und dem Mapper.
    /// In diesem Falle wird das Interface IDatenMapper&lt;MwstMapper> implementiert. Die Methoden herunter bis
    /// zum nächsten Methoden-Kommentar überschreiben dabei die Basis-Implementation.
    /// </summary>
    public class MwstImplementation : ImplementationenBasis<Mwst, IMwstMapper>, IMwstService
    {
        #region Konstruktoren

        /// <summary>
        /// Der einzige Konstruktor der Standard-Implementierung. Hier wird die Standard-Implementation des Mappers geladen.
        /// </summary>
        public MwstImplementation() : base(DatenMapperFabrik.Erzeuge<IMwstMapper>()) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebener Mapper kann damit übergeben werden.
        /// Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        public MwstImplementation(IMwstMapper mapper) : base(mapper) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebender Mapper als auch eine Session kann damit 
        /// übergeben werden. Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        /// <param name="sessionFactory">Die Session bestimmt, welche Verbindung genutzt wird. In diesem Falle kann das Mapper-Objekt</param>
        /// simuliert werden.
        public MwstImplementation(IMwstMapper mapper,IDbSessionFactory sessionFactory) : base(mapper,sessionFactory) { }
        #endregion

        /// <summary>
        /// HoleFuerLandUndKey holt die Mehrwertsteuer anhand eines Landes und dem Key (mwkz).
        /// </summary>
        /// <param name="parameter">Das gesonderte ServerParameter Objekt enthält alle Parameter, die bei sämtlichen Anfragen mitübergeben werden müssen. Es besteht aus dem Mandanten (int), dem ClientModus(byte), dem Anmeldekuerzel (string) sowie dem Editor (string) und der optional mitgeschicken UserId (int?).</param>
        /// <param name="land">Das Land für die Suche.</param>
        /// <param name="keyMwkz">Der KeyMwkz - welcher auch zu finden sein muss - für die Suche.</param>
        /// <returns>Die Mwst, die auf die gegebenen Daten zutrifft.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Mwst HoleFuerLandUndKey(ServerParameter parameter,string land,short keyMwkz)
        {
            // This is a plain pass-through with no try/catch. Mapper exceptions propagate to the
            // caller unlogged, unlike the Lfkn and Lkor methods, which log and return a fallback.
            // Land and keyMwkz reach the mapper unchecked.
            return Mapper.HoleFuerLandUndKey(parameter,land,keyMwkz);
        }

        /// <summary>
        /// HoleFuerMandantUndMwkzTyp holt einen genauen Datensatz anhand des uLand-Mandanten (Deutschland) und dem Mehrwertsteuerkennzeichen-Typ (mwkz_typ).
        /// </summary>
        /// <param name="parameter">Das gesonderte ServerParameter Objekt enthält alle Parameter, die bei sämtlichen Anfragen mitübergeben werden müssen. Es besteht aus dem Mandanten (int), dem ClientModus(byte), dem Anmeldekuerzel (string) sowie dem Editor (string) und der optional mitgeschicken UserId (int?).</param>
        /// <param name="mwkzTyp">Die eindeutige Nummer, die bestimmt, ob der Datensatz im Ausland (undefined), Inland (normal) oder Freilande (ausfuhr) sitzt.</param>
        /// <returns>Die gesuchte Mwst.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public virtual Mwst HoleFuerMandantUndMwkzTyp(ServerParameter parameter,short mwkzTyp)
        {
            // The method is virtual, so a derived class, for example a test double, can replace
            // the lookup. Calls made through a base reference then use that override.
            return Mapper.HoleFuerMandantUndMwkzTyp(parameter,mwkzTyp);
        }

        /// <summary>
        /// HoleFuerMandant führt einen kompletten Lauf von allen Mwst-Einträgen für einen bestimmten Mandanten (Deutschland) durch.
        /// </summary>
        /// <param name="parameter">Das gesonderte ServerParameter Objekt enthält alle Parameter, die bei sämtlichen Anfragen mitübergeben werden müssen. Es besteht aus dem Mandanten (int), dem ClientModus(byte), dem Anmeldekuerzel (string) sowie dem Editor (string) und der optional mitgeschicken UserId (int?).</param>
        /// <returns>Gibt eine ObservableCollection als Liste von Mwst-Daten zurück.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public virtual ObservableCollection<Mwst> HoleFuerMandant(ServerParameter parameter)
        {
            // The method is virtual like the one above. The ObservableCollection is handed back
            // exactly as the mapper builds it. This class neither copies nor filters it, and it
            // does not replace a null result.
            return Mapper.HoleFuerMandant(parameter);
        }

        /// <summary>
        /// HoleMwstFuerLand holt die Mehrwertsteuerdatensätze für einen Mandanten (Deutschland) und ein bestimmtes Land.
        /// </summary>
        /// <param name="parameter">Das gesonderte ServerParameter Objekt enthält alle Parameter, die bei sämtlichen Anfragen mitübergeben werden müssen. Es besteht aus dem Mandanten (int), dem ClientModus(byte), dem Anmeldekuerzel (string) sowie dem Editor (string) und der optional mitgeschicken UserId (int?).</param>
        /// <param name="land">Das Land, falls mehrere Einträge mit dem gleichen Mandanten-Key existieren. Die Länge beträgt drei Buchstaben.</param>
        /// <returns>Eine ObservableCollection mit den Datensätzen, die auf die Parameter zutreffen.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Mwst> HoleMwstFuerLand(ServerParameter parameter, string land)
        {
            // The service name HoleMwstFuerLand maps to the mapper method HoleFuerLand, so a
            // search by the service name will not find the mapper side. The land code is not
            // length-checked here, so a code of any length reaches the mapper unchanged.
            return Mapper.HoleFuerLand(parameter,land);
        }
    }
}
