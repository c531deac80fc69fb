/*
 * Mapper for Standardwert; all behaviour comes from DatenMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class StandardwertMapper : DatenMapperBasis<Standardwert>, IStandardwertMapper
    {
    }
}
