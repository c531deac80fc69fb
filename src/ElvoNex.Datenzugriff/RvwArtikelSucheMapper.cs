using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Sucht für die Kasse Artikel nach Artikelnummer, Bestellnummer oder einem Filter über die Zeilen der Artikelsuche.
    /// </summary>
    public class RvwArtikelSucheMapper : ArtikelSucheMapperBasis<RvwArtikelSuche>, IRvwArtikelSucheMapper
    {
        /// <summary>
        /// Die Artikel mit genau dieser Nummer.
        /// </summary>
        public ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaArtikelnummer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            return Suche(parameter, "agru_anr", suchText.ErsetzeSuchplatzhalter(), null, maximaleAnzahlTreffer);
        }

        public ObservableCollection<RvwArtikelSuche> HoleSuchergebnisFuerFilter(ServerParameter parameter, Filterkriterium filter, int maximaleAnzahlTreffer)
        {
            return HoleAlleFuerFilter(parameter, new List<Filterkriterium> { filter }, string.Empty, maximaleAnzahlTreffer);
        }
    }
}
