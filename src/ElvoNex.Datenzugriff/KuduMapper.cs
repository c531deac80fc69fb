/*
 * Implements IKuduMapper entirely through DatenMapperBasis<Kudu>, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KuduMapper : DatenMapperBasis<Kudu>, IKuduMapper
    {
    }
}
