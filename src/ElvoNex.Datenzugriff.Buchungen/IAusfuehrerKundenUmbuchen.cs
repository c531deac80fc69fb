/*
 * Executor contract pairing the rebooking parameters with their empty result type.
 */
namespace ElvoNex.Datenzugriff.Buchungen
{
    public interface IAusfuehrerKundenUmbuchen : ISpAusfuehrer<IBuchungsparameterKundenUmbuchen, BuchungsergebnisKundenUmbuchen>
    {
    }
}
