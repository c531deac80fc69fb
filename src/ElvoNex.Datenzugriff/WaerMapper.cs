/*
 * Mapper for Waer; all behaviour comes from DatenMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class WaerMapper : DatenMapperBasis<Waer>, IWaerMapper
    {
    }
}
