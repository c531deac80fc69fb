/*
 * Extends the Napr mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface INaprMapper : IDatenMapper<Napr>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
