/*
 * Bldi mapper relying solely on the inherited IDatenMapper operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBldiMapper : IDatenMapper<Bldi>
    {
    }
}
