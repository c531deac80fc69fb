/*
 * KundSuche search contract with three queries that share a hit limit: by text, by text across all
 * addresses, and by a list of Filterkriterium together with a hatAnsprechpartner flag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKundSucheService : IImplementation<KundSuche>
    {
        [OperationContract]
        ObservableCollection<KundSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        [OperationContract]
        ObservableCollection<KundSuche> HoleSuchergebnisAlleAdressen(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        /// <summary>
        /// This operation takes a concrete List rather than the IList that the other contracts here
        /// use for filter criteria.
        /// </summary>
        [OperationContract]
        ObservableCollection<KundSuche> HoleSuchergebnisMitMehrerenKriterien(ServerParameter serverParameter, List<Filterkriterium> filterkriterien, int maximaleAnzahlTreffer, bool hatAnsprechpartner);
    }
}
