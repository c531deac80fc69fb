/*
 * Beig mapper adding HoleNeuesKennzeichen, which returns a string from server parameters alone.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBeigMapper : IDatenMapper<Beig>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
