/*
 * Extends IDatenMapper<Absa> with HoleNeuesKennzeichen, which returns the new Kennzeichen as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAbsaMapper : IDatenMapper<Absa>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
