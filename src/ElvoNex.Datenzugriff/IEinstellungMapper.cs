/*
 * Einstellung mapper with no members beyond IDatenMapper's.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IEinstellungMapper : IDatenMapper<Einstellung>
    {
    }
}
