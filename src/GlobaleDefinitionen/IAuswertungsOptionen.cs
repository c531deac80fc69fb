namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Optionen des Mandanten, nach denen Auswertungen ihre Kennzahlen berechnen.
    /// </summary>
    public interface IAuswertungsOptionen
    {
        /// <summary>
        /// 1: EK und VK netto, 2: EK netto und VK brutto, 3: EK brutto und VK netto, 4: EK und VK brutto.
        /// </summary>
        int BerechnungsArtDerKennzahlen { get; set; }

        bool WirdDerEkNettoBenutzt { get; set; }

        bool WirdDerVkNettoBenutzt { get; set; }

        bool WirdReduzierungenVomVkSollBerechnet { get; set; }

        bool WirdRohertragProzentVonVkNettoBerechnet { get; set; }

        string Artikelformat { get; set; }

        KalkulationsBerechnungsart? KalkulationsBerechnungsArt { get; set; }
    }
}
