/*
 * Loads one Reva row by its reva_reva value; the first match is returned, or null when no row has
 * that value.
 */
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RevaMapper : DatenMapperBasis<Reva>, IRevaMapper
    {
        public Reva LadeVersandart(ServerParameter parameter, string versandart)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Reva>(Filtertyp.Und, Operator.Gleich, x => x.reva_reva, versandart)).FirstOrDefault();
        }
    }
}
