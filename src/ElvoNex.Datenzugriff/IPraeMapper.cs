/*
 * Declares the Prae mapper contract, inheriting every member from IDatenMapper<Prae> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IPraeMapper : IDatenMapper<Prae>
    {
    }
}
