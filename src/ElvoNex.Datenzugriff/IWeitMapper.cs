/*
 * Extends the Weit mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWeitMapper : IDatenMapper<Weit>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
