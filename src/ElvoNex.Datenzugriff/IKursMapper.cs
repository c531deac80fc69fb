/*
 * Kurs mapper with two currency reads: one for a single hausWaehrung string, the other for a list
 * of currency strings within one keySaison.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKursMapper : IDatenMapper<Kurs>
    {
        ObservableCollection<Kurs> HoleKursZuWaehrung(ServerParameter parameter, string hausWaehrung);

        ObservableCollection<Kurs> HoleSaisonkurseZuWaehrungen(ServerParameter parameter, IList<string> waehrungen, int keySaison);
    }
}
