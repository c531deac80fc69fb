/*
 * Declares the Liso mapper contract, inheriting every member from IDatenMapper<Liso> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILisoMapper : IDatenMapper<Liso>
    {
    }
}
