/*
 * Lists the kinds of evaluation runs as an int enum.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Art eines Auswertungsvorgangs.
    /// </summary>
    public enum AuswertungsvorgangTyp
    {
        /// <summary>
        /// No member has an explicit value, so numbers follow the order from 0; inserting or
        /// reordering members changes any persisted numbers.
        /// </summary>
        ArtikelVarianteZeitraum,
        FilialeArtikelVarianteZeitraum,
        Artikelkarte,
        Chargenneuaufteilung,
        ArtkkMutNetto,
        ArtkkMutBrutto,
        ChargenneuaufteilungOhneDatenübernahme,
        BarcodeGenerieren,
        IstAneinanderreihung,
        Barcodeneubau,
        AuswertungsParameter,
        DurchschnittlicheEk,
        Durchschnittspreisrechnung,
        Reduzieren,
        VkDatenblatt,
        Wareneingang,
        WareneingangStorno
    }
}
