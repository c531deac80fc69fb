/*
 * Declares the Rabm mapper contract, inheriting every member from IDatenMapper<Rabm> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRabmMapper : IDatenMapper<Rabm>
    {
    }
}
