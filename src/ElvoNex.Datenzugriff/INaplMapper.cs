/*
 * Extends the Napl mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface INaplMapper : IDatenMapper<Napl>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
