/*
 * Reads barcode rows joined with their article and supplier, plus one placeholder row per article,
 * so an article without barcodes still shows up. HoleBarcodesFuer returns the real barcodes of an
 * article colour and falls back to the placeholder rows. PruefeAufDoppelteEans compares the
 * entered barcodes with stored ones on articles that are not deleted and records one message per
 * clash in AktuelleFehlermeldungen.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest die Barcodes mit dem Lieferanten (der des Barcodes, sonst der des Artikels) und den Angaben ihres Artikels;
    /// zu jedem Artikel steht zudem eine Zeile ohne Barcode (aean_key_agru 0).
    /// </summary>
    public class AeanAnzeigeMapper : DatenMapperBasis<AeanAnzeige>, IAeanAnzeigeMapper
    {
        protected override string Abfrage
        {
            get
            {
                // The first branch gives one row per barcode, taking the supplier from
                // aean_key_lief or else from agru_key_lief. The second branch gives each article
                // one row with NULL barcode fields and aean_key_agru 0. The LEFT JOINs keep rows
                // without a supplier, with lief_kurz NULL.
                return "SELECT aean_mandant, aean_ean13, aean_key_agru, aean_key_aaus, aean_pos_ref, aean_key_lief, lief_kurz," +
                       " agru_key_agru, agru_key_lief, agru_edi_artikel, agru_manueller_artikel, agru_deldat" +
                       " FROM dbo.aean WITH (NOLOCK)" +
                       " JOIN dbo.agru WITH (NOLOCK) ON agru_mandant = aean_mandant AND agru_key_agru = aean_key_agru" +
                       " LEFT JOIN dbo.lief WITH (NOLOCK) ON lief_mandant = aean_mandant AND lief_key_lief = ISNULL(aean_key_lief, agru_key_lief)" +
                       " UNION ALL" +
                       " SELECT agru_mandant, NULL, 0, NULL, NULL, NULL, lief_kurz," +
                       " agru_key_agru, agru_key_lief, agru_edi_artikel, agru_manueller_artikel, agru_deldat" +
                       " FROM dbo.agru WITH (NOLOCK)" +
                       " LEFT JOIN dbo.lief WITH (NOLOCK) ON lief_mandant = agru_mandant AND lief_key_lief = agru_key_lief";
            }
        }

        /// <summary>
        /// Die Barcodes der Artikelfarbe; hat sie keine, die Zeile des Artikels ohne Barcode.
        /// </summary>
        public ObservableCollection<AeanAnzeige> HoleBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            // Both kinds of row are limited to article keyAgru. The inner list is ORed, so it
            // takes rows of colour keyAaus or placeholder rows. A placeholder has aean_key_aaus
            // NULL, so only the aean_key_agru 0 condition matches it.
            var zeilen = HoleAlleFuerFilter(serverParameter, new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "agru_key_agru", keyAgru),
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Und,
                    FilterListe = new List<Filterkriterium>
                    {
                        Filterkriterium.FilterkriteriumFuer<AeanAnzeige>(Filtertyp.Oder, Operator.Gleich, x => x.aean_key_aaus, keyAaus),
                        Filterkriterium.FilterkriteriumFuer<AeanAnzeige>(Filtertyp.Oder, Operator.Gleich, x => x.aean_key_agru, 0)
                    }
                }
            });
            // Example: article 5 with two barcodes in colour 2 yields those two rows plus its
            // placeholder, and the placeholder is dropped here.
            var barcodes = zeilen.Where(x => x.aean_key_agru != 0).ToList();
            // With no real barcodes, only the placeholder rows are returned; if the article key
            // does not exist, the result is empty.
            return barcodes.Any() ? new ObservableCollection<AeanAnzeige>(barcodes) : zeilen;
        }

        /// <summary>
        /// Meldet die Barcodes der Liste, die schon bei einer anderen Größe eines nicht gelöschten Artikels stehen.
        /// </summary>
        public bool PruefeAufDoppelteEans(ServerParameter parameter, IList<Aean> liste)
        {
            // The messages are reset on each call, so they hold only the clashes found by this
            // check.
            AktuelleFehlermeldungen = new FehlerObjekt();
            // Entries marked deleted and empty barcodes are not checked.
            var neue = liste.Where(x => x.Status != ElementStatus.Geloescht && !string.IsNullOrEmpty(x.aean_ean13)).ToList();
            if (!neue.Any())
            {
                return false;
            }
            // A single query fetches the stored rows for every entered barcode on articles without
            // a delete date. Placeholder rows have a NULL barcode and never match the IN list.
            var vorhandene = HoleAlleFuerFilter(parameter, new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<AeanAnzeige>(Filtertyp.Und, Operator.SelectIn, x => x.aean_ean13, neue.Select(x => x.aean_ean13).ToList()),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.IstNull, "agru_deldat", null)
            });
            // A stored row counts as a clash only when its article, colour or position differs.
            // Example: barcode X stored at article 5, colour 2, position 1 and entered with the
            // same three keys is the entry itself and gives no message; entered for colour 3, it
            // gives a message.
            foreach (var doppelt in vorhandene.Where(x => neue.Any(n => n.aean_ean13 == x.aean_ean13 &&
                         (n.aean_key_agru != x.aean_key_agru || n.aean_key_aaus != x.aean_key_aaus || n.aean_pos_ref != x.aean_pos_ref))))
            {
                // One message is added per clashing stored row, so a barcode already used at two
                // other sizes gives two messages.
                AktuelleFehlermeldungen.Add($"Der Barcode {doppelt.aean_ean13} ist schon vergeben.");
            }
            return AktuelleFehlermeldungen.HatFehler();
        }
    }
}
