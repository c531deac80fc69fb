/*
 * Declares the Mwkz mapper contract, inheriting every member from IDatenMapper<Mwkz> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMwkzMapper : IDatenMapper<Mwkz>
    {
    }
}
