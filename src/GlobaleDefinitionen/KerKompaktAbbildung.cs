namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der kompakten KER-Auswertung.
    /// </summary>
    public class KerKompaktAbbildung : Auswertungsdaten
    {
    }
}
