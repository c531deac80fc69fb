/*
 * Extends the Akti data mapper with one creation call that returns an int.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAktiMapper : IDatenMapper<Akti>
    {
        int ErzeugeNeueAktion(ServerParameter parameter, Akti akti);
    }
}
