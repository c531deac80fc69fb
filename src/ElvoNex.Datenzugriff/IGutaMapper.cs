/*
 * Guta mapper adding HoleNeuesKennzeichen, a string result from server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGutaMapper : IDatenMapper<Guta>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
