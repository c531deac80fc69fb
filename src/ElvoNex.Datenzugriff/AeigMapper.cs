/*
 * Mapper for Aeig, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AeigMapper : DatenMapperBasis<Aeig>, IAeigMapper
    {
    }
}
