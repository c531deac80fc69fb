/*
 * Bugr mapper adding HoleNeuesKennzeichen, whose string result needs only server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBugrMapper : IDatenMapper<Bugr>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
