/*
 * Arau mapper that only fixes the IDatenMapper element type to Arau.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IArauMapper : IDatenMapper<Arau>
    {
    }
}
