/*
 * Builds KerKompaktAbbildung rows through AuswertungsMapperBasis and adds only a constructor that
 * hands its dependencies to the base class.
 */
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Zeilen der kompakten KER-Auswertung.
    /// </summary>
    public class KerKompaktMapper : AuswertungsMapperBasis<KerKompaktAbbildung>
    {
        /// <summary>
        /// Only BerechnungsArtDerKennzahlen is taken from auswertungsOptionen, and it is read while
        /// the base-constructor arguments are evaluated. A null auswertungsOptionen therefore
        /// throws NullReferenceException before the base constructor runs.
        /// </summary>
        public KerKompaktMapper(ReduzierungsBerechnung reduzierungsberechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner, IAuswertungsOptionen auswertungsOptionen)
            : base(reduzierungsberechnung, auswertungsdatenBerechner, auswertungsOptionen.BerechnungsArtDerKennzahlen)
        {
        }
    }
}
