/*
 * Extends the Reer mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IReerMapper : IDatenMapper<Reer>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
