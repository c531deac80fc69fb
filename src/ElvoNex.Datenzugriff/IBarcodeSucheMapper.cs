/*
 * Barcode lookups for ArtikelSuche: three single-string searches, via IposBarcode, FremdEan and
 * Aind. Each returns a plain IList and takes no hit limit.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBarcodeSucheMapper : IDatenMapper<ArtikelSuche>
    {
        IList<ArtikelSuche> HoleSuchergebnisViaIposBarcode(ServerParameter parameter, string barcode);

        IList<ArtikelSuche> HoleSuchergebnisViaFremdEan(ServerParameter parameter, string ean);

        IList<ArtikelSuche> HoleSuchergebnisViaAind(ServerParameter parameter, string aind);
    }
}
