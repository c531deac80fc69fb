/*
 * Extends IDatenMapper<Aebe> without adding any members of its own.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAebeMapper : IDatenMapper<Aebe>
    {
    }
}
