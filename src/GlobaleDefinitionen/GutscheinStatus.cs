namespace GlobaleDefinitionen
{
    /// <summary>
    /// Der Status eines Gutscheins, wie er in guts_status steht.
    /// </summary>
    public enum GutscheinStatus : byte
    {
        AusgestellFuerVerkauf = 1,
        Verkauft = 2,
        Verwendet = 3,
        Gesperrt = 4
    }
}
