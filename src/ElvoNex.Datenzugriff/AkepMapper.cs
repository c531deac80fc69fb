/*
 * Mapper for Akep, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AkepMapper : DatenMapperBasis<Akep>, IAkepMapper
    {
    }
}
