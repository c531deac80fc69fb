/*
 * Declares the Wgru mapper contract, inheriting every member from IDatenMapper<Wgru> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWgruMapper : IDatenMapper<Wgru>
    {
    }
}
