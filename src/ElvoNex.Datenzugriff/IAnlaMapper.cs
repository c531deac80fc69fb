/*
 * Anla mapper that adds HoleNeuesKennzeichen, a string result needing only server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAnlaMapper : IDatenMapper<Anla>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
