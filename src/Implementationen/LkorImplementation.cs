#region

using System;

using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;

using GlobaleDefinitionen;

#endregion

namespace Implementationen
{
    /// <summary>
    /// Die Implementation beschreibt die Schnittstelle zwischen den Serveranwender-Methoden und dem Mapper.
    /// In diesem Falle wird das Interface IDatenMapper&lt;LkorMapper> implementiert. Die Methoden herunter bis
    /// zum nächsten Methoden-Kommentar überschreiben dabei die Basis-Implementation.
    /// </summary>
    public class LkorImplementation : ImplementationenBasis<Lkor, ILkorMapper>, ILkorService
    {
        #region Konstruktoren

        /// <summary>
        /// Der einzige Konstruktor der Standard-Implementierung. Hier wird die Standard-Implementation des Mappers geladen.
        /// </summary>
        public LkorImplementation() : base(new LkorMapper()) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebener Mapper kann damit übergeben werden.
        /// Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        public LkorImplementation(ILkorMapper mapper) : base(mapper) { }

        /// <summary>
        /// Dieser Konstruktor wurde für UnitTests erstellt. Ein überschriebender Mapper als auch eine Session kann damit 
        /// übergeben werden. Eine solche Mapper-Überschreibung kann gegenüber der Datenbank simulieren.
        /// </summary>
        /// <param name="mapper">Ein Mapper bestimmt, welche Schnittstelle gegebenenfalls angesprochen wird (z.B. Datenbank).</param>
        /// <param name="sessionFactory">Die Session bestimmt, welche Verbindung genutzt wird. In diesem Falle kann das Mapper-Objekt</param>
        /// simuliert werden.
        public LkorImplementation(ILkorMapper mapper,IDbSessionFactory sessionFactory) : base(mapper,sessionFactory) { }
        #endregion


        /// <summary>
        /// HoleTreuepunkteFür bezieht einen eindeutigen Treuepunktestatus für einen Kunden
        /// </summary>
        /// <param name="serverParameter">Das gesonderte ServerParameter Objekt enthält alle Parameter, die bei sämtlichen Anfragen mitübergeben werden müssen. Es besteht aus dem Mandanten (int), dem ClientModus(byte), dem Anmeldekuerzel (string) sowie dem Editor (string) und der optional mitgeschicken UserId (int?).</param>
        /// <param name="keyKund">Der KeyKont gibt an, für welchen Kunden der Treuepunktestatus aufgelöst werden soll</param>
        /// <returns>Die Tppunkte des Kunden (keyKund) als Objekt</returns>
        public Lkor HoleTreuepunkteFuer(ServerParameter serverParameter, int keyKund)
        {
            // A mapper failure never reaches the caller and is only visible in the log.
            try
            {
                return Mapper.HoleTreuepunkteFuer(serverParameter, keyKund);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                // On failure a freshly constructed Lkor is returned instead of null. Callers
                // cannot tell it from a real status by type alone, because it carries whatever
                // defaults the constructor sets.
                return new Lkor();
            }
        }

        /// <summary>
        /// Erstellt eine neue Transaktion für den Treuepunkte-Status des Mandanten. Hierbei ist es egal, ob der Wert erhöht oder 
        /// erniedrigt wird. buchart (PluBuch.TreuepunkteMandantPlus/TreuepunkteMandantMinus) und lkor_punkte_unger(anzahl gebuchter Epunkte) 
        /// hängen davon ab, was geändert wird, ob die Punkte hoch oder runter gehen.
        /// </summary>
        /// <param name="serverParameter">Das gesonderte ServerParameter Objekt enthält alle Parameter, die bei sämtlichen Anfragen mitübergeben werden müssen. Es besteht aus dem Mandanten (int), dem ClientModus(byte), dem Anmeldekuerzel (string) sowie dem Editor (string) und der optional mitgeschicken UserId (int?).</param>
        /// <param name="keyKund">Der Kunde (eindeutiger Satzschlüssel), für den Status geändert werden soll</param>
        /// <param name="lkor">Das Objekt enthält die neuen Statuspunkte des Kunden (unter: punkte)</param>
        /// <returns>Gibt ein FehlerObjekt zurück, allerdings nur sicherheitshalber. Wird kein Fehler gerfunden, so ist das FehlerObjekt leer. Wird ein Mapperfehler im Log, ein Serverfehler oder ein Datenbankfehler entdeckt, gibt er diese zurück.</returns>
        public FehlerObjekt ErstelleNeuenTreuepunkteFuer(ServerParameter serverParameter, int keyKund, Lkor lkor)
        {
            // Every exception from the booking path ends up in the returned FehlerObjekt, so this
            // method does not throw.
            try
            {
                return _ErstelleNeueTreuepunkteFuer(serverParameter, keyKund, lkor);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                // The full ex.ToString(), including the stack trace, goes into the FehlerObjekt
                // that is returned to the client.
                return new FehlerObjekt(ex.ToString());
            }
        }

        /// <summary>
        /// The order matters here. The change test runs first, then the range check, then the delta
        /// booking. Only a booking that passes both checks reaches the mapper.
        /// </summary>
        private FehlerObjekt _ErstelleNeueTreuepunkteFuer(ServerParameter serverParameter, int keyKund, Lkor lkor)
        {
            // Nothing is written unless the object is marked Geaendert and its points differ from
            // BestehendePunkte. The empty FehlerObjekt returned here reads as success.
            if(!_WurdeTreuepunkteGeaendert(lkor))
            {
                return new FehlerObjekt();
            }

            // This rejects a negative target total, not a negative booking. A drop from 50 to 10
            // still passes and is booked as -40.
            if(lkor.lkor_punkte < 0)
            {
                return new FehlerObjekt(StaticsResourcen.Resourcen["DieTreuepunkteDuerfenNichtKleinerAls0Sein"]);
            }

            // The booking stores the delta, not the new total. For example, BestehendePunkte 120
            // and lkor_punkte 80 give -40 with buchart TreuepunkteMandantMinus. Going from 50 to
            // 80 gives +30 with TreuepunkteMandantPlus. A delta of 0 cannot reach this line
            // because of the check above.
            var punkteDifferenz = lkor.lkor_punkte - lkor.BestehendePunkte;
            // The record is built from scratch. Only mandant, delta, customer, editor and
            // timestamps come from the input. Filiale is fixed at 0, referenz is empty, and both
            // timestamps come from separate Jetzt() calls.
            var newObject = new Lkor
                            {
                                lkor_mandant = serverParameter.Mandant,
                                lkor_referenz = string.Empty,
                                lkor_menge = 0,
                                lkor_punkte = punkteDifferenz,
                                lkor_punkte_unger = punkteDifferenz,
                                lkor_buchart =
                                    (byte)
                                    (punkteDifferenz < 0
                                            ? PluBuch.TreuepunkteMandantMinus
                                            : PluBuch.TreuepunkteMandantPlus),
                                lkor_budat = DatumsBereitsteller.Jetzt(),
                                lkor_check_nummer = null,
                                lkor_lexp = 0,
                                lkor_vk_wert = 0,
                                lkor_ausz_unger = 0,
                                lkor_ausz = 0,
                                lkor_key_kund = keyKund,
                                lkor_key_fili = 0,
                                lkor_editor = serverParameter.Editor,
                                lkor_editdat = DatumsBereitsteller.Jetzt(),
                                Status = ElementStatus.Neu
                            };

            // Save problems are not thrown by the mapper but collected in AktuelleFehlermeldungen,
            // which is returned as is.
            Mapper.Speichere(serverParameter, newObject);
            return Mapper.AktuelleFehlermeldungen;
        }
        

        /// <summary>
        /// The result is true only for a Geaendert object whose points differ from
        /// BestehendePunkte. New or unchanged objects never count.
        /// </summary>
        private bool _WurdeTreuepunkteGeaendert(Lkor lkor)
        {
            return lkor.Status == ElementStatus.Geaendert && lkor.lkor_punkte != lkor.BestehendePunkte;
        }
    }
}
