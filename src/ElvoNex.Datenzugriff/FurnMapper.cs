/*
 * Mapper for Furn records; all of its behavior comes from DatenMapperBasis<Furn>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FurnMapper : DatenMapperBasis<Furn>, IFurnMapper
    {
    }
}
