/*
 * Jzkz mapper whose HoleNeuesKennzeichen returns a byte, unlike the string-returning ones here.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IJzkzMapper : IDatenMapper<Jzkz>
    {
        byte HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
