/*
 * Extends the Redu mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IReduMapper : IDatenMapper<Redu>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
