/*
 * Lief service contract. Reads by ILN come in three forms: a list for one iln, a single result in
 * an Ergebnis, and a list for many ilns. Other reads cover the article-import list, a filtered
 * list with bezeichnung, a preferred Lief for a key, and Liefs with an email address for a list of
 * keys. The remaining operations are number and GLN existence checks, a maximum number, a
 * short-name read and a delete-mark setter.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ILiefService : IImplementation<Lief>
    {
        [OperationContract]
        IList<Lief> HoleAlleFuerArtikelImport(ServerParameter serverParameter);

        [OperationContract]
        IList<Lief> HoleFuerIln(ServerParameter parameter, string iln);

        /// <summary>
        /// Returns an Ergebnis wrapper, whereas HoleFuerIln above returns a plain list for the same
        /// iln.
        /// </summary>
        [OperationContract]
        Ergebnis<Lief> HoleEindeutigenLieferantFuerIln(ServerParameter serverParameter, string iln);

        [OperationContract]
        IList<Lief> HoleFuerIlnListe(ServerParameter parameter, IList<string> listeIln);

        [OperationContract]
        string LadeKurzbezeichnung(ServerParameter serverParameter, int keyLief);

        [OperationContract]
        ObservableCollection<Lief> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        decimal ErmittleMaxLieferantennummer(ServerParameter parameter);

        [OperationContract]
        bool IstLieferantennummerVorhanden(ServerParameter serverParameter, decimal liefnr);

        /// <summary>
        /// Besides the iln, this check also takes a keyLief, unlike IstLieferantennummerVorhanden
        /// above.
        /// </summary>
        [OperationContract]
        bool IstGlnVorhanden(ServerParameter serverParameter, string iln, int keyLief);

        [OperationContract]
        FehlerObjekt SetzeLoeschKennzeichenBei(ServerParameter serverParameter, int keyLief);

        [OperationContract]
        Lief HoleBevorzugtenLieferanten(ServerParameter serverParameter, int keyLief);

        /// <summary>
        /// listeKeyLiefs passes the keys as strings, while keyLief is an int everywhere else in
        /// this contract.
        /// </summary>
        [OperationContract]
        ObservableCollection<Lief> HoleAlleLieferantenMitEmailadresse(ServerParameter serverParameter, IList<string> listeKeyLiefs, bool istRetoure);
    }
}
