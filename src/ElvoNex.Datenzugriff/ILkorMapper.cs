/*
 * Extends the Lkor mapper contract with one read that returns a single Lkor for a customer key.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILkorMapper : IDatenMapper<Lkor>
    {
        Lkor HoleTreuepunkteFuer(ServerParameter parameter, int keyKund);
    }
}
