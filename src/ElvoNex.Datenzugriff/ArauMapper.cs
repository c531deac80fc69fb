/*
 * Mapper for Arau, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ArauMapper : DatenMapperBasis<Arau>, IArauMapper
    {
    }
}
