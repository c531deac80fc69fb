/*
 * Diku mapper offering just the generic IDatenMapper access.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IDikuMapper : IDatenMapper<Diku>
    {
    }
}
