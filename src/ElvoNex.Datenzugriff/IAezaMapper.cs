/*
 * Extends IDatenMapper<Aeza> without adding any members of its own.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAezaMapper : IDatenMapper<Aeza>
    {
    }
}
