/*
 * Krka mapper adding HoleNeuesKennzeichen, a string result from server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKrkaMapper : IDatenMapper<Krka>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
