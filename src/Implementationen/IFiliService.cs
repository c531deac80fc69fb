/*
 * WCF service contract for Fili branch records. It covers permission-based listing, short and
 * filtered lists, the maximum branch number, existence and duplicate checks, and lookups by GLN,
 * key or short name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFiliService : IImplementation<Fili>
    {
        [OperationContract]
        ObservableCollection<Fili> HoleAlleFuerBerechtigung(ServerParameter parameter);

        [OperationContract]
        IList<Fili> HoleSortierteKurzlisteDerFilialen(ServerParameter parameter);

        [OperationContract]
        IList<Fili> HoleKurzlisteDerFilialenMitFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        IList<Fili> HoleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        /// <summary>
        /// The branch number is a decimal here and in WirdDieFilialNummerBereitsVerwendet, unlike
        /// the int keyFili.
        /// </summary>
        [OperationContract]
        decimal ErmittleMaxFilialnummer(ServerParameter parameter);

        [OperationContract]
        bool IstFiliVorhanden(ServerParameter serverParameter, int keyfili);

        /// <summary>
        /// The duplicate checks take the checked record's keyFili alongside the value.
        /// </summary>
        [OperationContract]
        bool IstGlnVorhanden(ServerParameter serverParameter, string iln, int keyFili);

        [OperationContract]
        bool WirdDieFilialNummerBereitsVerwendet(ServerParameter serverParameter, decimal filiFili, int keyFili);

        /// <summary>
        /// Lookups by GLN and by short name return lists because more than one branch may match,
        /// while the key lookup returns a single Fili.
        /// </summary>
        [OperationContract]
        IList<Fili> HoleFuerIln(ServerParameter parameter, string iln);

        [OperationContract]
        Fili HoleFuerKeyFili(ServerParameter parameter, int keyFili);

        [OperationContract]
        IList<Fili> HoleFuerFiliKurz(ServerParameter parameter, string filiKurz);
    }
}
