/*
 * Lage mapper adding HoleNeuesKennzeichen, a string result from server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILageMapper : IDatenMapper<Lage>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
