/*
 * Mapper for Gebe records; all of its behavior comes from DatenMapperBasis<Gebe>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GebeMapper : DatenMapperBasis<Gebe>, IGebeMapper
    {
    }
}
