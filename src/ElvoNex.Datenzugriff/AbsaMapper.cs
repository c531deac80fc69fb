/*
 * Mapper for Absa, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AbsaMapper : DatenMapperBasis<Absa>, IAbsaMapper
    {
    }
}
