/*
 * WCF service contract for Aean barcode records. Most lookups are keyed by the pair keyAgru and
 * keyAaus, and the contract also offers a search by EAN string and a list save.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAeanService : IImplementation<Aean>
    {
        [OperationContract]
        IList<string> HoleEanListeFuer(ServerParameter parameter, int keyAgru, byte keyAaus);

        [OperationContract]
        ObservableCollection<Aean> HoleLieferantenBarcodesFuer(ServerParameter parameter, int keyAgru, byte keyAaus);

        [OperationContract]
        ObservableCollection<Aean> HoleBarcodesFuer(ServerParameter parameter, int keyAgru, byte keyAaus);

        /// <summary>
        /// Answers whether any barcode exists for the pair without returning the records
        /// themselves.
        /// </summary>
        [OperationContract]
        bool GibtEsBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus);

        /// <summary>
        /// Returns AeanAnzeige display objects instead of Aean entities.
        /// </summary>
        [OperationContract]
        IList<AeanAnzeige> HoleBarcodesInklGg(ServerParameter serverParameter, int keyAgru, byte keyAaus);

        [OperationContract]
        IList<Aean> HoleAlleFuer(ServerParameter serverParameter, string ean);

        [OperationContract]
        IList<Aean> HoleEdiArtikelOhneBilder(ServerParameter parameter);

        /// <summary>
        /// Saves the whole list in one transaction and reports the result as a FehlerObjekt.
        /// </summary>
        [OperationContract]
        FehlerObjekt SpeichereListeInTransaktion(ServerParameter parameter, IList<Aean> liste);
    }
}
