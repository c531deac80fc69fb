using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Erstellt die Schritte einer Auswertung; jeder summiert die Mengen seiner Zeiträume in seine Spalten mit dem Präfix.
    /// </summary>
    public class AuswertungsvorgangFabrik
    {
        public IAuswertungsvorgang ErstelleAuswertungsvorgang(SpaltenlistenTyp spaltenlistenTyp, AuswertungsvorgangTyp auswertungsvorgangTyp, string praefix, bool havingBeruecksichtigen)
        {
            return new Auswertungsvorgang(praefix, havingBeruecksichtigen);
        }
    }
}
