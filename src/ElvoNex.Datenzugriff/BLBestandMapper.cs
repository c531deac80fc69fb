/*
 * Report mapper for BLBestand rows, which takes its calculation mode from the report options.
 */
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Zeilen des Bestands der Bilderliste.
    /// </summary>
    public class BLBestandMapper : AuswertungsMapperBasis<BLBestand>
    {
        /// <summary>
        /// Only BerechnungsArtDerKennzahlen is read from the options and passed to the base.
        /// </summary>
        public BLBestandMapper(ReduzierungsBerechnung reduzierungsberechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner, IAuswertungsOptionen auswertungsOptionen)
            : base(reduzierungsberechnung, auswertungsdatenBerechner, auswertungsOptionen.BerechnungsArtDerKennzahlen)
        {
        }
    }
}
