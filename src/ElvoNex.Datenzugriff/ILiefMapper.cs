/*
 * Lief mapper adding lookups by one or several ILN strings, an import list and a decimal read of
 * the highest supplier number. It also adds SetzeLoeschKennzeichenBei, which returns an int.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILiefMapper : IDatenMapper<Lief>
    {
        IList<Lief> HoleAlleFuerArtikelImport(ServerParameter parameter);

        IList<Lief> HoleFuerIln(ServerParameter parameter, string iln);

        IList<Lief> HoleFuerIlnListe(ServerParameter parameter, IList<string> listeIln);

        ObservableCollection<Lief> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        decimal ErmittleMaxLieferantennummer(ServerParameter parameter);

        int SetzeLoeschKennzeichenBei(ServerParameter parameter, int keyLief);

        /// <summary>
        /// Takes supplier keys as strings here, while SetzeLoeschKennzeichenBei takes a single int
        /// keyLief; istRetoure is passed as a bool.
        /// </summary>
        ObservableCollection<Lief> HoleAlleLieferantenMitEmailadresse(ServerParameter parameter, IList<string> listeKeyLiefs, bool istRetoure);
    }
}
