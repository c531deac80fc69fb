/*
 * Extends the Matr mapper contract with HoleNeuesKennzeichen, which returns the new value as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMatrMapper : IDatenMapper<Matr>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
