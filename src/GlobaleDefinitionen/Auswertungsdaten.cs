/*
 * Carries one row of an evaluation as plain settable properties: counts as int, and amounts and
 * ratios as decimal, most amounts with a net and a gross variant. Nothing is computed here; every
 * value stays zero until a caller sets it.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Mengen, Werte und Kennzahlen einer Zeile einer Auswertung; die Kennzahlen setzt der AuswertungsdatenBerechner.
    /// </summary>
    public class Auswertungsdaten
    {
        /// <summary>
        /// AnzahlArtikel, Menge and ReduMenge are whole counts; every member after them is decimal.
        /// </summary>
        public int AnzahlArtikel { get; set; }

        public int Menge { get; set; }

        public int ReduMenge { get; set; }

        public decimal EkNetto { get; set; }

        public decimal EkBrutto { get; set; }

        public decimal EkKosten { get; set; }

        public decimal BtEk { get; set; }

        public decimal VkIstNetto { get; set; }

        public decimal VkIstBrutto { get; set; }

        public decimal VkAktNetto { get; set; }

        public decimal VkAktBrutto { get; set; }

        public decimal VkAuswertNetto { get; set; }

        public decimal VkAuswertBrutto { get; set; }

        public decimal VkSollChargeNetto { get; set; }

        public decimal VkSollChargeBrutto { get; set; }

        public decimal ReduWertNetto { get; set; }

        public decimal ReduWertBrutto { get; set; }

        public decimal KalkverlustNetto { get; set; }

        public decimal KalkverlustBrutto { get; set; }

        /// <summary>
        /// ReduWert and ReduWertProzent have no net or gross suffix, unlike ReduWertNetto and
        /// ReduWertBrutto above.
        /// </summary>
        public decimal ReduWert { get; set; }

        public decimal ReduWertProzent { get; set; }

        public decimal Kalkulation { get; set; }

        public decimal Spanne { get; set; }

        public decimal Rohertrag { get; set; }

        public decimal RohertragProzent { get; set; }

        public decimal Rohgewinn { get; set; }

        public decimal AvgVkNetto { get; set; }

        public decimal AvgVkBrutto { get; set; }

        public decimal OnlineVerkauf { get; set; }

        public decimal OnlineRetoure { get; set; }

        public decimal ProzentVGesVkSummeVk { get; set; }

        public decimal ProzentAnteilMenge { get; set; }
    }
}
