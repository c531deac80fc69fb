/*
 * Typed Akep mapper that adds nothing to the generic IDatenMapper operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAkepMapper : IDatenMapper<Akep>
    {
    }
}
