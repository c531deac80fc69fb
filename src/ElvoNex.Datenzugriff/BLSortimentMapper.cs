/*
 * Report mapper for BLSortiment rows, which takes its calculation mode from the report options.
 */
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Zeilen des Sortiments der Bilderliste.
    /// </summary>
    public class BLSortimentMapper : AuswertungsMapperBasis<BLSortiment>
    {
        /// <summary>
        /// Only BerechnungsArtDerKennzahlen is read from the options and passed to the base.
        /// </summary>
        public BLSortimentMapper(ReduzierungsBerechnung reduzierungsberechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner, IAuswertungsOptionen auswertungsOptionen)
            : base(reduzierungsberechnung, auswertungsdatenBerechner, auswertungsOptionen.BerechnungsArtDerKennzahlen)
        {
        }
    }
}
