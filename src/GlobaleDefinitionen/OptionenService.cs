namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Nummern (opti_option) der Optionen, die die Auswertungen lesen.
    /// </summary>
    public enum OptionenService
    {
        EkIstNetto = 29,
        VkIstNetto = 31,
        BerechnungsArtDerProzentBeiKennzahlen = 114,
        ProzentIncMwStIst = 116,
        BerechnungVonReduzierungenImIstVerkauf = 58,
        Artikelformat = 189,
        KalkulationsBerechnungsart = 26
    }
}
