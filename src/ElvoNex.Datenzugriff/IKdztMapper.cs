/*
 * Kdzt mapper that adds no members to IDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKdztMapper : IDatenMapper<Kdzt>
    {
    }
}
