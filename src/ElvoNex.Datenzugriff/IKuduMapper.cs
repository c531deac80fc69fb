/*
 * Kudu mapper that adds nothing to the inherited IDatenMapper operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKuduMapper : IDatenMapper<Kudu>
    {
    }
}
