using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Zeilen des Umsatzes auf der Startseite.
    /// </summary>
    public class HomeUmsatzMapper : AuswertungsMapperBasis<HomeUmsatzAbbildung>
    {
        public HomeUmsatzMapper(ReduzierungsBerechnung reduzierungsberechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner)
            : base(reduzierungsberechnung, auswertungsdatenBerechner, 0)
        {
        }
    }
}
