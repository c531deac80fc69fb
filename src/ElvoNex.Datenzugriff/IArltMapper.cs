/*
 * Arlt mapper using the inherited IDatenMapper members and adding nothing further.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IArltMapper : IDatenMapper<Arlt>
    {
    }
}
