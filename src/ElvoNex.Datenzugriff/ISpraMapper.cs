/*
 * Declares the Spra mapper contract, inheriting every member from IDatenMapper<Spra> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISpraMapper : IDatenMapper<Spra>
    {
    }
}
