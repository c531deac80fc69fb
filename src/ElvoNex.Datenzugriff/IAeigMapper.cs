/*
 * Extends IDatenMapper<Aeig> without adding any members of its own.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAeigMapper : IDatenMapper<Aeig>
    {
    }
}
