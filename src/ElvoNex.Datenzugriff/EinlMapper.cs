/*
 * Mapper for Einl records; all of its behavior comes from DatenMapperBasis<Einl>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class EinlMapper : DatenMapperBasis<Einl>, IEinlMapper
    {
    }
}
