/*
 * Extends IDatenMapper<Ages> without adding any members of its own.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAgesMapper : IDatenMapper<Ages>
    {
    }
}
