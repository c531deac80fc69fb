/*
 * Mapper for Ages, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AgesMapper : DatenMapperBasis<Ages>, IAgesMapper
    {
    }
}
