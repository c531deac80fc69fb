/*
 * Passes the reduction calculation, the data calculator and the key-figure calculation mode
 * unchanged to AuswertungsMapperBasis. That base class does all the work for UabAbbildung rows.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Auswertung;
using Implementationen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Zeilen der Umsatzabfrage.
    /// </summary>
    public class UabMapper : AuswertungsMapperBasis<UabAbbildung>
    {
        public UabMapper(ReduzierungsBerechnung reduzierungsberechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner, int berechnungsArtDerKennzahlen)
            : base(reduzierungsberechnung, auswertungsdatenBerechner, berechnungsArtDerKennzahlen)
        {
        }
    }
}
