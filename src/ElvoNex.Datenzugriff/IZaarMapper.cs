/*
 * Extends the Zaar mapper contract with LadeZahlungsart, which loads one Zaar by a byte value.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IZaarMapper : IDatenMapper<Zaar>
    {
        Zaar LadeZahlungsart(ServerParameter parameter, byte zahlungsart);
    }
}
