/*
 * Maps Liso with only the inherited DatenMapperBasis behaviour and adds nothing.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class LisoMapper : DatenMapperBasis<Liso>, ILisoMapper
    {
    }
}
