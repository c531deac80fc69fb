/*
 * Etgr mapper that keeps to the plain IDatenMapper contract.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IEtgrMapper : IDatenMapper<Etgr>
    {
    }
}
