/*
 * Extends the StLiefAuswahl mapper contract with SucheLieferantenFuer, which takes a StLiefSuche
 * object and returns a plain IEnumerable.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IStLiefAuswahlMapper : IDatenMapper<StLiefAuswahl>
    {
        IEnumerable<StLiefAuswahl> SucheLieferantenFuer(ServerParameter parameter, StLiefSuche stLiefSuche);
    }
}
