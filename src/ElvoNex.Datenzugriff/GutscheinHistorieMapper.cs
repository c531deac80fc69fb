/*
 * Mapper for GutscheinHistorie records, relying entirely on DatenMapperBasis<GutscheinHistorie>
 * for its behavior.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GutscheinHistorieMapper : DatenMapperBasis<GutscheinHistorie>, IGutscheinHistorieMapper
    {
    }
}
