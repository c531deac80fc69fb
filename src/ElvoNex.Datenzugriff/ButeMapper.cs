/*
 * Data mapper for Bute rows, with all behaviour inherited from DatenMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ButeMapper : DatenMapperBasis<Bute>, IButeMapper
    {
    }
}
