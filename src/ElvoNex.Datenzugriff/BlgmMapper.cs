/*
 * Data mapper for Blgm rows, with all behaviour inherited from DatenMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BlgmMapper : DatenMapperBasis<Blgm>, IBlgmMapper
    {
    }
}
