/*
 * Iszu mapper limited to the inherited generic IDatenMapper operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IIszuMapper : IDatenMapper<Iszu>
    {
    }
}
