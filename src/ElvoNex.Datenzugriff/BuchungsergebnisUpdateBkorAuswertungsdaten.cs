/*
 * Result type of the Update_Bkor_Auswertungsdaten run, adding nothing to Buchungsergebnis.
 */
namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisUpdateBkorAuswertungsdaten : Buchungsergebnis
    {
    }
}
