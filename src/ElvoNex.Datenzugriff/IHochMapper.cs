/*
 * Hoch mapper adding HoleNeuesKennzeichen, which returns a string from server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IHochMapper : IDatenMapper<Hoch>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
