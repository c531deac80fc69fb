/*
 * Mapper for Akvk that can also load every row whose akvk_key_lief equals a given supplier key.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AkvkMapper : DatenMapperBasis<Akvk>, IAkvkMapper
    {
        public IList<Akvk> HoleAlleFuerLieferanten(ServerParameter parameter, int keyLief)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Akvk>(Filtertyp.Und, Operator.Gleich, x => x.akvk_key_lief, keyLief));
        }
    }
}
