/*
 * Erle mapper adding HoleNeuesKennzeichen, a string result from server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IErleMapper : IDatenMapper<Erle>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
