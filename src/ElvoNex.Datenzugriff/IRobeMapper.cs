/*
 * Declares the Robe mapper contract, inheriting every member from IDatenMapper<Robe> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRobeMapper : IDatenMapper<Robe>
    {
    }
}
