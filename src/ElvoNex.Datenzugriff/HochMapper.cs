/*
 * Mapper for Hoch records; all of its behavior comes from DatenMapperBasis<Hoch>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class HochMapper : DatenMapperBasis<Hoch>, IHochMapper
    {
    }
}
