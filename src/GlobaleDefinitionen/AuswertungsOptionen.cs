/*
 * Holds settable evaluation options behind IAuswertungsOptionen, with no logic of its own.
 */
namespace GlobaleDefinitionen
{
    public class AuswertungsOptionen : IAuswertungsOptionen
    {
        public int BerechnungsArtDerKennzahlen { get; set; }

        public bool WirdDerEkNettoBenutzt { get; set; }

        public bool WirdDerVkNettoBenutzt { get; set; }

        public bool WirdReduzierungenVomVkSollBerechnet { get; set; }

        public bool WirdRohertragProzentVonVkNettoBerechnet { get; set; }

        public string Artikelformat { get; set; }

        /// <summary>
        /// Nullable, unlike the other options, so it can stay unset.
        /// </summary>
        public KalkulationsBerechnungsart? KalkulationsBerechnungsArt { get; set; }
    }
}
