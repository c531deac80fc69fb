/*
 * Extends the RvwArtikelSuche mapper contract with four searches. Each takes either a search text
 * or a single Filterkriterium, plus maximaleAnzahlTreffer, and returns an ObservableCollection.
 * One of them also takes a lieferant string alongside the search text.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRvwArtikelSucheMapper : IDatenMapper<RvwArtikelSuche>
    {
        ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaArtikelnummer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        ObservableCollection<RvwArtikelSuche> HoleSuchergebnisFuerFilter(ServerParameter parameter, Filterkriterium filter, int maximaleAnzahlTreffer);

        ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaBestellnummer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaBestellnummerUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer);
    }
}
