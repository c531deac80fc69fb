/*
 * Extends the Nama mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface INamaMapper : IDatenMapper<Nama>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
