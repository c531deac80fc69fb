/*
 * Extends IDatenMapper<Aetg> without adding any members of its own.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAetgMapper : IDatenMapper<Aetg>
    {
    }
}
