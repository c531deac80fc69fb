/*
 * Declares the Prak mapper contract, inheriting every member from IDatenMapper<Prak> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IPrakMapper : IDatenMapper<Prak>
    {
    }
}
