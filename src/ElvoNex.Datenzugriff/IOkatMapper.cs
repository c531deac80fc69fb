/*
 * Extends the Okat mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IOkatMapper : IDatenMapper<Okat>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
