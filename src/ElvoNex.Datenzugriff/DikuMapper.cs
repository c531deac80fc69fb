/*
 * Mapper for Diku records; all of its behavior comes from DatenMapperBasis<Diku>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class DikuMapper : DatenMapperBasis<Diku>, IDikuMapper
    {
    }
}
