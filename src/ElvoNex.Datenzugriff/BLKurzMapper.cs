/*
 * Report mapper for BLKurzPosition rows, which takes its calculation mode from the report options.
 */
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Zeilen der kurzen Bilderliste.
    /// </summary>
    public class BLKurzMapper : AuswertungsMapperBasis<BLKurzPosition>
    {
        /// <summary>
        /// The options object is used only for the BerechnungsArtDerKennzahlen passed to the base.
        /// </summary>
        public BLKurzMapper(ReduzierungsBerechnung reduzierungsberechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner, IAuswertungsOptionen auswertungsOptionen)
            : base(reduzierungsberechnung, auswertungsdatenBerechner, auswertungsOptionen.BerechnungsArtDerKennzahlen)
        {
        }
    }
}
