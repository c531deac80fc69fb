/*
 * Implements IKdzaMapper entirely through DatenMapperBasis<Kdza>, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KdzaMapper : DatenMapperBasis<Kdza>, IKdzaMapper
    {
    }
}
