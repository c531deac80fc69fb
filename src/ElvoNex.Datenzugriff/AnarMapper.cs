/*
 * Mapper for Anar, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AnarMapper : DatenMapperBasis<Anar>, IAnarMapper
    {
    }
}
