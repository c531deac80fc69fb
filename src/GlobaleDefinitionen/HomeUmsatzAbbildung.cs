namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile des Umsatzes auf der Startseite.
    /// </summary>
    public class HomeUmsatzAbbildung : Auswertungsdaten
    {
    }
}
