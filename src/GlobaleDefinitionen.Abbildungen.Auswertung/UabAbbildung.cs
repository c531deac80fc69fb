namespace GlobaleDefinitionen.Abbildungen.Auswertung
{
    /// <summary>
    /// Eine Zeile der Umsatzabfrage.
    /// </summary>
    public class UabAbbildung : Auswertungsdaten
    {
    }
}
