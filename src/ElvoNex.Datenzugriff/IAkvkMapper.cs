/*
 * Akvk mapper adding one list query scoped to a single int keyLief.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAkvkMapper : IDatenMapper<Akvk>
    {
        IList<Akvk> HoleAlleFuerLieferanten(ServerParameter parameter, int keyLief);
    }
}
