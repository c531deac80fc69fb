/*
 * Report mapper for BLUebersicht rows with a fixed calculation mode.
 */
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Zeilen der Übersicht der Bilderliste.
    /// </summary>
    public class BLUebersichtMapper : AuswertungsMapperBasis<BLUebersicht>
    {
        /// <summary>
        /// Unlike the other Bilderliste mappers, this one takes no options and passes calculation
        /// mode 0.
        /// </summary>
        public BLUebersichtMapper(ReduzierungsBerechnung reduzierungsberechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner)
            : base(reduzierungsberechnung, auswertungsdatenBerechner, 0)
        {
        }
    }
}
