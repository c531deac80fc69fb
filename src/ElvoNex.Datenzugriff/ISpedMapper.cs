/*
 * Declares the Sped mapper contract, inheriting every member from IDatenMapper<Sped> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISpedMapper : IDatenMapper<Sped>
    {
    }
}
