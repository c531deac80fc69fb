/*
 * Extends the Rema mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRemaMapper : IDatenMapper<Rema>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
