/*
 * Mapper for Wass; all behaviour comes from DatenMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class WassMapper : DatenMapperBasis<Wass>, IWassMapper
    {
    }
}
