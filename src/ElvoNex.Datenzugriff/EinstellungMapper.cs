/*
 * Mapper for Einstellung records, relying entirely on DatenMapperBasis<Einstellung> for its
 * behavior.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class EinstellungMapper : DatenMapperBasis<Einstellung>, IEinstellungMapper
    {
    }
}
