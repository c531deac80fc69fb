/*
 * Result type of the SWR_Preislagen_Aktualisieren run, adding nothing to Buchungsergebnis.
 */
namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisSwrPreislagenAktualisieren : Buchungsergebnis
    {
    }
}
