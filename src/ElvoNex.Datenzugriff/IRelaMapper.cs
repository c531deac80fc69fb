/*
 * Extends the Rela mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRelaMapper : IDatenMapper<Rela>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
