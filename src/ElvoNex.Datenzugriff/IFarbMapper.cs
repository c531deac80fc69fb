/*
 * Farb mapper adding HoleNeuesKennzeichen, which returns a string from server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFarbMapper : IDatenMapper<Farb>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
