/*
 * Implements IKdztMapper entirely through DatenMapperBasis<Kdzt>, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KdztMapper : DatenMapperBasis<Kdzt>, IKdztMapper
    {
    }
}
