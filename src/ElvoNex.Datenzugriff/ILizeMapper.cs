/*
 * Declares the Lize mapper contract, inheriting every member from IDatenMapper<Lize> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILizeMapper : IDatenMapper<Lize>
    {
    }
}
