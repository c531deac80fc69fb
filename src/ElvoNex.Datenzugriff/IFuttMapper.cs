/*
 * Futt mapper adding HoleNeuesKennzeichen, whose string result needs only server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFuttMapper : IDatenMapper<Futt>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
