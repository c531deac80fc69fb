namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Art eines Auswertungsvorgangs.
    /// </summary>
    public enum AuswertungsvorgangTyp
    {
        ArtikelVarianteZeitraum,
        FilialeArtikelVarianteZeitraum
    }
}
