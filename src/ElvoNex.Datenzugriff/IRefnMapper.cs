/*
 * Declares the Refn mapper contract, inheriting every member from IDatenMapper<Refn> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRefnMapper : IDatenMapper<Refn>
    {
    }
}
