/*
 * Declares a WCF contract for RvwArtikelSuche with two searches, HoleSuchergebnisViaArtikelnummer
 * and HoleSuchergebnisViaBestellnummer, which both take a search text and a maximum hit count and
 * return an ObservableCollection of RvwArtikelSuche rows.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IRvwArtikelSucheService : IImplementation<RvwArtikelSuche>
    {
        [OperationContract]
        ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaArtikelnummer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        [OperationContract]
        ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaBestellnummer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);
    }
}
