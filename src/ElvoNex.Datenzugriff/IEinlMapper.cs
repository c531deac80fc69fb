/*
 * Einl mapper adding HoleNeuesKennzeichen, a string result from server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IEinlMapper : IDatenMapper<Einl>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
