/*
 * Declares the Usvr mapper contract, inheriting every member from IDatenMapper<Usvr> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IUsvrMapper : IDatenMapper<Usvr>
    {
    }
}
