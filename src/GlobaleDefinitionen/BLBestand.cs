namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile des Bestands der Bilderliste.
    /// </summary>
    public class BLBestand : Auswertungsdaten
    {
    }
}
