/*
 * Maps Opti rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class OptiMapper : DatenMapperBasis<Opti>, IOptiMapper
    {
    }
}
