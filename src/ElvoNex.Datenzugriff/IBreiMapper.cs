/*
 * Brei mapper extended by HoleNeuesKennzeichen, returning a string from server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBreiMapper : IDatenMapper<Brei>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
