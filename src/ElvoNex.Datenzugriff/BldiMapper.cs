/*
 * Data mapper for Bldi rows, with all behaviour inherited from DatenMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BldiMapper : DatenMapperBasis<Bldi>, IBldiMapper
    {
    }
}
