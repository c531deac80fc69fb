/*
 * WCF service contract for article search returning ArtikelSuche collections. Each operation is
 * named for the field it searches, and most take just the search text and a maximum hit count.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IArtikelSucheService : IImplementation<ArtikelSuche>
    {
        [OperationContract]
        ObservableCollection<ArtikelSuche> HoleSuchergebnisAlleArtikel(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        /// <summary>
        /// Only the article-number search takes an extra filter string, placed before the search
        /// text.
        /// </summary>
        [OperationContract]
        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaArtikelnummer(ServerParameter parameter, string filter, string suchText, int maximaleAnzahlTreffer);

        [OperationContract]
        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBestellnummer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        [OperationContract]
        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaModell(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer);

        [OperationContract]
        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaIdent(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer);

        [OperationContract]
        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBemerkung(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer);

        /// <summary>
        /// This search takes three separate number strings plus a supplier key rather than one
        /// search text, and its hit limit is nullable.
        /// </summary>
        [OperationContract]
        ObservableCollection<ArtikelSuche> HoleSuchergebnisFuerSelviro(ServerParameter parameter, string anr, string selviroAnr, string herstellerAnr, int keyLief, int? maximaleAnzahlTreffer);

        [OperationContract]
        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaSelviroAnr(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);
    }
}
