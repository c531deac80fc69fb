/*
 * Kdza mapper with the plain IDatenMapper operations only.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKdzaMapper : IDatenMapper<Kdza>
    {
    }
}
