/*
 * Declares the Prap mapper contract, inheriting every member from IDatenMapper<Prap> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IPrapMapper : IDatenMapper<Prap>
    {
    }
}
