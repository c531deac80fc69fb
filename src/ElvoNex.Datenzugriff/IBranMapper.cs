/*
 * Bran mapper extended by HoleNeuesKennzeichen, returning a string from server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBranMapper : IDatenMapper<Bran>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
