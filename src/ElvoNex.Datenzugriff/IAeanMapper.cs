/*
 * Extends IDatenMapper<Aean>. Four members select by the pair keyAgru and byte keyAaus: EAN
 * strings, Lieferanten barcodes, barcodes and a bool existence check. HoleAlleFuer looks up by an
 * ean string, HoleEdiArtikelOhneBilder takes no filter, and EntferneEanBeiGeloeschtenArtikeln
 * returns a FehlerObjekt.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAeanMapper : IDatenMapper<Aean>
    {
        IList<string> HoleEanListeFuer(ServerParameter parameter, int keyAgru, byte keyAaus);

        ObservableCollection<Aean> HoleLieferantenBarcodesFuer(ServerParameter parameter, int keyAgru, byte keyAaus);

        ObservableCollection<Aean> HoleBarcodesFuer(ServerParameter parameter, int keyAgru, byte keyAaus);

        bool GibtEsBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus);

        IList<Aean> HoleAlleFuer(ServerParameter serverParameter, string ean);

        IList<Aean> HoleEdiArtikelOhneBilder(ServerParameter parameter);

        FehlerObjekt EntferneEanBeiGeloeschtenArtikeln(ServerParameter serverParameter, IList<Aean> liste);
    }
}
