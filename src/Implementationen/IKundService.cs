/*
 * Kund service contract. It adds filtered reads with bezeichnung, lookups by an Adre, an email
 * string or a keyKund, and generators for a new customer number as a decimal and a new key as an
 * int. ErmittleNochOffenenGwvWertFuer returns a decimal amount for one keyKund.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKundService : IImplementation<Kund>
    {
        [OperationContract]
        IList<Kund> HoleMitBezeichnungFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        decimal ErmittleNeueKundennummer(ServerParameter serverParameter);

        [OperationContract]
        int ErmittleNeuenKundenSchluessel(ServerParameter serverParameter);

        [OperationContract]
        ObservableCollection<Kund> HoleKundenFuerAdresse(ServerParameter parameter, Adre adresse);

        [OperationContract]
        ObservableCollection<Kund> HoleKundenFuerEmail(ServerParameter parameter, string email);

        /// <summary>
        /// Although the method is named for a customer number, it takes keyKund, the same int key
        /// that the other per-customer operations here use.
        /// </summary>
        [OperationContract]
        Kund HoleKundeFuerKundenNr(ServerParameter serverParameter, int keyKund);

        [OperationContract]
        decimal ErmittleNochOffenenGwvWertFuer(ServerParameter serverParameter, int keyKund);
    }
}
