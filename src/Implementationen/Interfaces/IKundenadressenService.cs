/*
 * Defines a WCF service contract for numbering, loading, searching and saving customer address
 * records, with every operation taking server parameters.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen.Interfaces
{
    [ServiceContract]
    public interface IKundenadressenService
    {
        /// <summary>
        /// Has no OperationContract, so WCF clients cannot call it; it hands the implementation its
        /// database access directly.
        /// </summary>
        void InitialisiereImplementation(IDbZugriff dbZugriff);

        [OperationContract]
        decimal ErmittleNeueKundennummer(ServerParameter serverParameter);

        /// <summary>
        /// The customer number is a decimal here but an int in HoleKundeFuerKundenNr.
        /// </summary>
        [OperationContract]
        Kundenadressen Lade(ServerParameter parameter, decimal kundennummer);

        [OperationContract]
        Kundenadressen LadeKundenFuerAdresse(ServerParameter parameter, Adre adresse);

        /// <summary>
        /// Email lookup returns a collection, so one address can match several customers.
        /// </summary>
        [OperationContract]
        ObservableCollection<Kundenadressen> LadeKundenFuerEmail(ServerParameter parameter, string email);

        [OperationContract]
        ObservableCollection<Kundenadressen> LadeAlleFuerFilter(
            ServerParameter parameter,
            IList<Filterkriterium> filterkriterien);

        [OperationContract]
        string LadeKundenname(ServerParameter parameter, int keyKund);

        [OperationContract]
        FehlerObjekt Speichere(ServerParameter parameter, Kundenadressen kundenadressen);

        /// <summary>
        /// Unlike Speichere, it receives the caller's IDbZugriff, so the save can run in a
        /// transaction the caller already holds.
        /// </summary>
        [OperationContract]
        FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, Kundenadressen kundenadressen, IDbZugriff dbZugriff);

        [OperationContract]
        Kundenadressen HoleKundeFuerKundenNr(ServerParameter parameter, int kundenNr);
    }
}
