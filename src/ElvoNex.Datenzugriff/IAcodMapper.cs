/*
 * Extends IDatenMapper<Acod> with HoleNeuesKennzeichen, which returns the new Kennzeichen as an
 * int.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAcodMapper : IDatenMapper<Acod>
    {
        int HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
