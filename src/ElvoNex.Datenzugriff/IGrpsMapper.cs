/*
 * Grps mapper adding reads keyed by keyAgru, a filtered match that also takes anzahlGroessen, and
 * HoleGroessteGroessePerGroessenGang.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGrpsMapper : IDatenMapper<Grps>
    {
        ObservableCollection<Grps> LadeArtikelgroessen(ServerParameter serverParameter, int keyAgru);

        /// <summary>
        /// Selects one entry by keyAgru and a byte groesse, whereas LadeArtikelgroessen takes
        /// keyAgru alone and returns a collection.
        /// </summary>
        Grps LadeGroesse(ServerParameter serverParameter, int keyAgru, byte groesse);

        IList<Grps> HolePassendeGroessengaenge(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, int anzahlGroessen);

        IList<Grps> HoleGroessteGroessePerGroessenGang(ServerParameter serverParameter);
    }
}
