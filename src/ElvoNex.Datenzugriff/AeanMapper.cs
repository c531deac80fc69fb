/*
 * Barcode mapper whose lookups filter by article and colour key or by barcode text. One query
 * joins the article and colour tables to find EDI articles without an image, and one deletes the
 * given barcodes that deleted articles still hold. _FilterFuer builds the shared
 * article-and-colour condition, and HoleLieferantenBarcodesFuer narrows it to rows with a
 * supplier.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AeanMapper : DatenMapperBasis<Aean>, IAeanMapper
    {
        public IList<string> HoleEanListeFuer(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            // Gives one barcode text for each stored row of the article colour.
            return HoleBarcodesFuer(parameter, keyAgru, keyAaus).Select(x => x.aean_ean13).ToList();
        }

        public ObservableCollection<Aean> HoleLieferantenBarcodesFuer(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            // _FilterFuer returns a new list on every call, so adding the supplier condition here
            // does not affect the other lookups.
            var filter = _FilterFuer(keyAgru, keyAaus);
            filter.Add(Filterkriterium.FilterkriteriumFuer<Aean>(Filtertyp.Und, Operator.IstNichtNull, x => x.aean_key_lief, null));
            return HoleAlleFuerFilter(parameter, filter);
        }

        public ObservableCollection<Aean> HoleBarcodesFuer(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            return HoleAlleFuerFilter(parameter, _FilterFuer(keyAgru, keyAaus));
        }

        public bool GibtEsBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            // All matching rows are loaded just to test whether there is at least one.
            return HoleBarcodesFuer(serverParameter, keyAgru, keyAaus).Any();
        }

        public IList<Aean> HoleAlleFuer(ServerParameter serverParameter, string ean)
        {
            return HoleAlleFuerFilter(serverParameter, Filterkriterium.FilterkriterienFuer<Aean>(Filtertyp.Und, Operator.Gleich, x => x.aean_ean13, ean));
        }

        /// <summary>
        /// Die Barcodes der EDI-Artikel, deren Farbe (dbo.aaus) kein Bild hat.
        /// </summary>
        public IList<Aean> HoleEdiArtikelOhneBilder(ServerParameter parameter)
        {
            // The inner list ORs "no image name" with "empty image name", and the outer list ANDs
            // that with the EDI flag.
            var filter = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "agru_edi_artikel", true),
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Und,
                    FilterListe = new List<Filterkriterium>
                    {
                        Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.IstNull, "aaus_bild_name", null),
                        Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Gleich, "aaus_bild_name", string.Empty)
                    }
                }
            };
            // The joins supply the columns agru_edi_artikel and aaus_bild_name used by the filter.
            // As inner joins, they also drop any barcode whose article or colour row is missing.
            return HoleAlleFuerFilter(parameter, filter,
                " JOIN dbo.agru WITH (NOLOCK) ON agru_mandant = aean_mandant AND agru_key_agru = aean_key_agru" +
                " JOIN dbo.aaus WITH (NOLOCK) ON aaus_mandant = aean_mandant AND aaus_key_agru = aean_key_agru AND aaus_key_aaus = aean_key_aaus");
        }

        /// <summary>
        /// Löscht die Barcodes der Liste, die noch bei gelöschten Artikeln stehen, damit sie neu vergeben werden können.
        /// </summary>
        public FehlerObjekt EntferneEanBeiGeloeschtenArtikeln(ServerParameter serverParameter, IList<Aean> liste)
        {
            // Null and empty barcodes are skipped. When none remain, nothing is deleted and a new,
            // empty FehlerObjekt is returned.
            var eans = liste.Where(x => !string.IsNullOrEmpty(x.aean_ean13)).Select(x => x.aean_ean13).ToList();
            if (!eans.Any())
            {
                return new FehlerObjekt();
            }
            // The second criterion compares a correlated count with 0, so only rows on articles
            // with agru_deldat set are deleted. Example: barcode X on deleted article 7 and on
            // active article 9 loses only its row at 7.
            LoescheFuerFilter(serverParameter, new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Aean>(Filtertyp.Und, Operator.SelectIn, x => x.aean_ean13, eans),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.GroesserAls,
                    "(SELECT COUNT(*) FROM dbo.agru WHERE agru_mandant = aean_mandant AND agru_key_agru = aean_key_agru AND agru_deldat IS NOT NULL)", 0)
            });
            // After a deletion, the mapper's current messages are returned rather than a new
            // object.
            return AktuelleFehlermeldungen;
        }

        private static List<Filterkriterium> _FilterFuer(int keyAgru, byte keyAaus)
        {
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Aean>(Filtertyp.Und, Operator.Gleich, x => x.aean_key_agru, keyAgru),
                Filterkriterium.FilterkriteriumFuer<Aean>(Filtertyp.Und, Operator.Gleich, x => x.aean_key_aaus, keyAaus)
            };
        }
    }
}
