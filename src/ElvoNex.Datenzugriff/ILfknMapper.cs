/*
 * Lfkn mapper adding HoleFilialenFuerLieferant, which returns Lfkn rows for one keyLief.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILfknMapper : IDatenMapper<Lfkn>
    {
        IList<Lfkn> HoleFilialenFuerLieferant(ServerParameter parameter, int keyLief);
    }
}
