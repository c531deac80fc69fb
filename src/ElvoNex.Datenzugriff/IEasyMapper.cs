/*
 * Easy mapper limited to the inherited IDatenMapper operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IEasyMapper : IDatenMapper<Easy>
    {
    }
}
