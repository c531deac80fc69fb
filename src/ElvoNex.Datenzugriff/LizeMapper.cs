/*
 * Maps Lize with only the inherited DatenMapperBasis behaviour and adds nothing.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class LizeMapper : DatenMapperBasis<Lize>, ILizeMapper
    {
    }
}
