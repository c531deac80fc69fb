/*
 * Mapper for Aeza, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AezaMapper : DatenMapperBasis<Aeza>, IAezaMapper
    {
    }
}
