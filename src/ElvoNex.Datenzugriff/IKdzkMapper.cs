/*
 * Kdzk mapper relying entirely on the inherited IDatenMapper contract.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKdzkMapper : IDatenMapper<Kdzk>
    {
    }
}
