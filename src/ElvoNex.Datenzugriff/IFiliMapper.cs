/*
 * Fili mapper adding filtered and sorted list reads, a lookup by an iln string and two queries
 * that yield decimal values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFiliMapper : IDatenMapper<Fili>
    {
        /// <summary>
        /// Takes a temptab string and returns a list of decimal values rather than Fili elements.
        /// </summary>
        IList<decimal> ErmittelFiliFiliUeber(ServerParameter parameter, string temptab);

        IList<Fili> HoleSortierteKurzlisteDerFilialen(ServerParameter parameter);

        IList<Fili> HoleKurzlisteDerFilialenMitFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        IList<Fili> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        /// <summary>
        /// The maximum branch number comes back as decimal, matching the decimal values of
        /// ErmittelFiliFiliUeber.
        /// </summary>
        decimal ErmittleMaxFilialnummer(ServerParameter parameter);

        /// <summary>
        /// Returns an ObservableCollection, while the other filter reads added here return IList.
        /// </summary>
        ObservableCollection<Fili> HoleAlleInklusiveGeloeschteFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        IList<Fili> HoleFuerIln(ServerParameter parameter, string iln);
    }
}
