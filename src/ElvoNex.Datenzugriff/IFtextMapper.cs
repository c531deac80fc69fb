/*
 * Ftext mapper that declares no members beyond IDatenMapper's.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFtextMapper : IDatenMapper<Ftext>
    {
    }
}
