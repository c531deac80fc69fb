/*
 * Declares the Rabk mapper contract, inheriting every member from IDatenMapper<Rabk> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRabkMapper : IDatenMapper<Rabk>
    {
    }
}
