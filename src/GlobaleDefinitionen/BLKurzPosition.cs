namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Position der kurzen Bilderliste.
    /// </summary>
    public class BLKurzPosition : Auswertungsdaten
    {
    }
}
