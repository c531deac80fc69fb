/*
 * Extends the Ofar mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IOfarMapper : IDatenMapper<Ofar>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
