/*
 * Extends the Rekl mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IReklMapper : IDatenMapper<Rekl>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
