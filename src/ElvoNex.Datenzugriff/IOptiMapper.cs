/*
 * Declares the Opti mapper contract, inheriting every member from IDatenMapper<Opti> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IOptiMapper : IDatenMapper<Opti>
    {
    }
}
