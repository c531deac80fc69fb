/*
 * Holds the source and target customer keys for the stored rebooking procedure.
 */
namespace ElvoNex.Datenzugriff.Buchungen
{
    public class BuchungsparameterKundenUmbuchen : IBuchungsparameterKundenUmbuchen
    {
        public int KeyKundVon { get; set; }
        public int KeyKundAn { get; set; }
    }
}
