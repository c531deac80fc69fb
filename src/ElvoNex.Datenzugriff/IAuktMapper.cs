/*
 * Aukt mapper that inherits every operation from IDatenMapper and adds none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAuktMapper : IDatenMapper<Aukt>
    {
    }
}
