/*
 * Mapper for Arlt, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ArltMapper : DatenMapperBasis<Arlt>, IArltMapper
    {
    }
}
