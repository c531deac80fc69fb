/*
 * Kube mapper offering only the generic IDatenMapper members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKubeMapper : IDatenMapper<Kube>
    {
    }
}
