namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die letzte Aktion an einem Gutschein (guts_aktion).
    /// </summary>
    public enum GutscheinAktion : byte
    {
        Neu = 1,
        Sperren = 2,
        Entsperren = 3
    }
}
