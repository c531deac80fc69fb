/*
 * Extends the Omat mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IOmatMapper : IDatenMapper<Omat>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
