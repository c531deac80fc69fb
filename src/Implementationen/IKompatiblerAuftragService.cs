/*
 * KompatiblerAuftrag service contract with two list reads: one for a given keyLief, and a text
 * search with a hit limit. HoleSuchergebnisFuerEinenLieferanten takes only the search text and the
 * limit, and no keyLief.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.GlobaleDefinitionen.Basis;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKompatiblerAuftragService : IImplementation<KompatiblerAuftrag>
    {
        [OperationContract]
        ObservableCollection<KompatiblerAuftrag> LadeKompatibleAuftraegeFuerEinenLieferanten(ServerParameter parameter, int keyLief);

        [OperationContract]
        ObservableCollection<KompatiblerAuftrag> HoleSuchergebnisFuerEinenLieferanten(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);
    }
}
