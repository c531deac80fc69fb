/*
 * Implements IKdzkMapper entirely through DatenMapperBasis<Kdzk>, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KdzkMapper : DatenMapperBasis<Kdzk>, IKdzkMapper
    {
    }
}
