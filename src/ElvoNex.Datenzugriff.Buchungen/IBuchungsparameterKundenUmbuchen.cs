/*
 * The executor passes KeyKundVon and KeyKundAn as @viKeyKundVon and @viKeyKundAn.
 */
namespace ElvoNex.Datenzugriff.Buchungen
{
    public interface IBuchungsparameterKundenUmbuchen : IBuchungsparameter
    {
        int KeyKundVon { get; set; }
        int KeyKundAn { get; set; }
    }
}
