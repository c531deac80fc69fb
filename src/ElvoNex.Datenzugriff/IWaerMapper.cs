/*
 * Declares the Waer mapper contract, inheriting every member from IDatenMapper<Waer> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWaerMapper : IDatenMapper<Waer>
    {
    }
}
