/*
 * Extends the Nave mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface INaveMapper : IDatenMapper<Nave>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
