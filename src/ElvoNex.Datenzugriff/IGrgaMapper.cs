/*
 * Grga mapper that adds nothing to the IDatenMapper contract.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGrgaMapper : IDatenMapper<Grga>
    {
    }
}
