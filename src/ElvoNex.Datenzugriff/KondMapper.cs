/*
 * Maps Kond with only the inherited DatenMapperBasis behaviour and adds nothing.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KondMapper : DatenMapperBasis<Kond>, IKondMapper
    {
    }
}
