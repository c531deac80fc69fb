namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile des Sortiments der Bilderliste.
    /// </summary>
    public class BLSortiment : Auswertungsdaten
    {
    }
}
