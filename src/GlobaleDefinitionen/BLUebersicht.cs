namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Übersicht der Bilderliste.
    /// </summary>
    public class BLUebersicht : Auswertungsdaten
    {
    }
}
