/*
 * Declares the Vere mapper contract, inheriting every member from IDatenMapper<Vere> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IVereMapper : IDatenMapper<Vere>
    {
    }
}
