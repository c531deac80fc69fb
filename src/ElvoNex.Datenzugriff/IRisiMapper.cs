/*
 * Extends the Risi mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRisiMapper : IDatenMapper<Risi>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
