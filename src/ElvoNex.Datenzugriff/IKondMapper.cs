/*
 * Kond mapper adding HoleNeuesKennzeichen, a string result from server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKondMapper : IDatenMapper<Kond>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
