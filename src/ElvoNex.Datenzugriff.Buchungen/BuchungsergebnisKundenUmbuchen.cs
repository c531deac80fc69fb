/*
 * Result type of the customer rebooking; it adds nothing to Buchungsergebnis.
 */
namespace ElvoNex.Datenzugriff.Buchungen
{
    public class BuchungsergebnisKundenUmbuchen : Buchungsergebnis
    {
    }
}
