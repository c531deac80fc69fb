/*
 * Declares the Rabf mapper contract, inheriting every member from IDatenMapper<Rabf> and adding
 * none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRabfMapper : IDatenMapper<Rabf>
    {
    }
}
