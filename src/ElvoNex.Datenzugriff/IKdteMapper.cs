/*
 * Kdte mapper that declares nothing beyond the IDatenMapper base.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKdteMapper : IDatenMapper<Kdte>
    {
    }
}
