/*
 * Mapper for Grga records; all of its behavior comes from DatenMapperBasis<Grga>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GrgaMapper : DatenMapperBasis<Grga>, IGrgaMapper
    {
    }
}
