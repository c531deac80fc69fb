/*
 * Implements IKdteMapper entirely through DatenMapperBasis<Kdte>, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KdteMapper : DatenMapperBasis<Kdte>, IKdteMapper
    {
    }
}
