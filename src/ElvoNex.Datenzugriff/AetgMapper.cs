/*
 * Mapper for Aetg, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AetgMapper : DatenMapperBasis<Aetg>, IAetgMapper
    {
    }
}
