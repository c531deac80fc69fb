namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Buchungsarten (lkor_buchart) der Treuepunkte.
    /// </summary>
    public enum PluBuch : byte
    {
        TreuepunkteMandantPlus = 1,
        TreuepunkteMandantMinus = 2
    }
}
