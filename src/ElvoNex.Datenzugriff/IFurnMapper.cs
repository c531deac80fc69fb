/*
 * Furn mapper using only the inherited IDatenMapper operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFurnMapper : IDatenMapper<Furn>
    {
    }
}
