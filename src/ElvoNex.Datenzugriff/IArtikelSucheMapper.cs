/*
 * Article search on top of IDatenMapper<ArtikelSuche>, where every added search returns an
 * ObservableCollection of ArtikelSuche. Most variants take a suchText and a hit limit, and they
 * come in pairs where the second one also narrows by a lieferant string. The pairs cover
 * Bestellnummer, Modell, Ident, Bemerkung and SelviroAnr, while Artikelnummer exists only with a
 * supplier. HoleSuchergebnisFuerSelviro breaks this pattern.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IArtikelSucheMapper : IDatenMapper<ArtikelSuche>
    {
        /// <summary>
        /// Overloads the inherited HoleSuchergebnis with an extra filter string, which comes after
        /// the hit limit rather than before it.
        /// </summary>
        ObservableCollection<ArtikelSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, string filter);

        /// <summary>
        /// In every UndLieferant variant the supplier is a string placed between suchText and the
        /// hit limit, so positional calls must keep that order.
        /// </summary>
        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaArtikelnummerUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBestellnummer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBestellnummerUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaModell(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaModellUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaIdent(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaIdentUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBemerkung(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBemerkungUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaSelviroAnr(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaSelviroAnrUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer);

        /// <summary>
        /// Unlike the other searches, this one takes three strings (anr, selviroAnr, herstellerAnr)
        /// and an int keyLief instead of a lieferant string. Its hit limit is a nullable int, so
        /// null can be passed instead of a count.
        /// </summary>
        ObservableCollection<ArtikelSuche> HoleSuchergebnisFuerSelviro(ServerParameter parameter, string anr, string selviroAnr, string herstellerAnr, int keyLief, int? maximaleAnzahlTreffer);
    }
}
