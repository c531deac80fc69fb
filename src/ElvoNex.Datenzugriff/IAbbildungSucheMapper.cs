/*
 * Adds to the IAbbildung mapper a search that also takes an adapter and a filter string.
 */
using System.Collections.Generic;
using ElvoNex.GlobaleDefinitionen.Abbildung;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAbbildungSucheMapper : IDatenMapper<IAbbildung>
    {
        /// <summary>
        /// Returns an IEnumerable, not the ObservableCollection that HoleSuchergebnis returns.
        /// </summary>
        IEnumerable<IAbbildung> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, AbbildungSucheAdapter adapter, string filter);
    }
}
