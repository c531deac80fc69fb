/*
 * Extends the Sohl mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISohlMapper : IDatenMapper<Sohl>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
