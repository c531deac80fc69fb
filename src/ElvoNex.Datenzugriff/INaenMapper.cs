/*
 * Extends the Naen mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface INaenMapper : IDatenMapper<Naen>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
