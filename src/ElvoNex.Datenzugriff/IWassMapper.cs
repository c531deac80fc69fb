/*
 * Extends the Wass mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWassMapper : IDatenMapper<Wass>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
