/*
 * Finds article search rows from a scanned code in one of three ways. An IPOS barcode of 12 digits
 * is split into its four key columns. A foreign EAN or an AIND code is matched by joining dbo.aean
 * or dbo.aind to the inherited article query and filtering on the code.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Sucht die Größe einer Artikelfarbe zu einem Barcode: dem IPOS-Barcode, einer Fremd-EAN (dbo.aean) oder einem AIND-Code (dbo.aind).
    /// </summary>
    public class BarcodeSucheMapper : ArtikelSucheMapperBasis<ArtikelSuche>, IBarcodeSucheMapper
    {
        /// <summary>
        /// Der IPOS-Barcode hat 12 Ziffern: Mandant (2), Artikelschlüssel (6), Farbschlüssel (2) und Größenposition (2).
        /// </summary>
        public IList<ArtikelSuche> HoleSuchergebnisViaIposBarcode(ServerParameter parameter, string barcode)
        {
            // Any input other than exactly 12 digits returns an empty list without a database
            // call.
            if (barcode.Length != 12 || !barcode.All(char.IsDigit))
            {
                return new List<ArtikelSuche>();
            }
            // For example, 011234560305 gives mandant 1, article key 123456, colour key 3 and size
            // position 5, and all four conditions are combined with Und.
            return HoleAlleFuerFilter(parameter, new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<ArtikelSuche>(Filtertyp.Und, Operator.Gleich, x => x.agru_mandant, int.Parse(barcode.Substring(0, 2))),
                Filterkriterium.FilterkriteriumFuer<ArtikelSuche>(Filtertyp.Und, Operator.Gleich, x => x.agru_key_agru, int.Parse(barcode.Substring(2, 6))),
                Filterkriterium.FilterkriteriumFuer<ArtikelSuche>(Filtertyp.Und, Operator.Gleich, x => x.aaus_key_aaus, int.Parse(barcode.Substring(8, 2))),
                Filterkriterium.FilterkriteriumFuer<ArtikelSuche>(Filtertyp.Und, Operator.Gleich, x => x.grps_pos_ref, int.Parse(barcode.Substring(10, 2)))
            });
        }

        public IList<ArtikelSuche> HoleSuchergebnisViaFremdEan(ServerParameter parameter, string ean)
        {
            // The join matches the EAN to article, colour and size position, so only rows whose
            // size position equals the EAN entry's position are returned.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "aean_ean13", ean),
                " JOIN dbo.aean WITH (NOLOCK) ON aean_mandant = agru_mandant AND aean_key_agru = agru_key_agru AND aean_key_aaus = aaus_key_aaus AND aean_pos_ref = grps_pos_ref");
        }

        public IList<ArtikelSuche> HoleSuchergebnisViaAind(ServerParameter parameter, string aind)
        {
            // This follows the same pattern as the EAN search, but filters on aind_code.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "aind_code", aind),
                " JOIN dbo.aind WITH (NOLOCK) ON aind_mandant = agru_mandant AND aind_key_agru = agru_key_agru AND aind_key_aaus = aaus_key_aaus AND aind_pos_ref = grps_pos_ref");
        }
    }
}
