/*
 * Implements IKubeMapper entirely through DatenMapperBasis<Kube>, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KubeMapper : DatenMapperBasis<Kube>, IKubeMapper
    {
    }
}
