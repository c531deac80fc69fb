/*
 * Declares the mapper contract for StartUpWerte, inheriting every member from IDatenMapper and
 * adding none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IStartUpMapper : IDatenMapper<StartUpWerte>
    {
    }
}
