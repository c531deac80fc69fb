/*
 * Exercises the article search, the cashier's article search and the size searches against the
 * shared Datenbank fixture. Each test gets its own Mandant from Fuer and seeds rows through
 * LegeArtikelAn and raw SQL. Hits are flattened by _Treffer into key/variant/number/size/position
 * strings and compared. The order of assertions inside a test matters: later Sql calls add option
 * or index rows that change what the same search call returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Artikelsuche nach Artikelnummer, Barcode und anderen Feldern, die Artikelsuche der Kasse und die Größensuchen.
    /// Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class ArtikelsucheTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// One instance is shared by every test of the class through IClassFixture. Tests only use
        /// it to get a Mandant-specific ServerParameter; all SQL goes through the static
        /// Datenbank.Sql.
        /// </summary>
        private readonly Datenbank _Datenbank;

        public ArtikelsucheTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        /// <summary>
        /// Artikel 10 (Nummer 4711, Lieferant 5, Größen 38, 39, 40 an Position 1 bis 3), 11 (4712, Lieferant 6) und 12 (4711, Lieferant 6)
        /// ohne Größengang, je in Farbe 1; die Barcodes 4000000000017 (Artikel 11), 4711 (Artikel 11), der IPOS-Barcode von Artikel 10 in Größe 39
        /// als Fremd-EAN von Artikel 10 in Größe 40 und der von Artikel 11 als Fremd-EAN von Artikel 12; die Barcodesuche mit den Bits in Option 108 (ohne sie keine).
        /// </summary>
        public static ServerParameter LegeArtikelAn(ServerParameter parameter, int? barcodeOption)
        {
            // For Mandant 81 the two-digit prefix makes ipos "810000100102". The Barcodesuche test
            // shows that code resolving to article 10 in size 39. A Mandant of 100 or more would
            // give a three-digit prefix.
            var m = parameter.Mandant;
            var ipos = m.ToString("00") + "0000100102";
            // Only article 10 refers to Größengang 'D'. Its sizes 38, 39 and 40 sit at positions
            // 1, 2 and 3, which the pos_ref values in the expected hit strings repeat.
            Datenbank.Sql(parameter, $"INSERT INTO dbo.grps (grps_mandant, grps_gg, grps_pos_ref, grps_groesse) VALUES ({m}, 'D', 1, '38'), ({m}, 'D', 2, '39'), ({m}, 'D', 3, '40')");
            // Article 12 shares number 4711 with article 10 but has Lieferant 6, which the "@@@6"
            // searches use to tell them apart. Its optional text columns stay NULL, so it matches
            // none of the Ident, Bemerkung or Selviro searches.
            Datenbank.Sql(parameter, "INSERT INTO dbo.agru (agru_mandant, agru_key_agru, agru_anr, agru_warengrp, agru_key_lief, agru_gg, agru_lianr, agru_libez, agru_ident, agru_bemerkung, agru_selviro_anr, agru_hersteller_anr) VALUES " +
                                     $"({m}, 10, '4711', 'SCH', 5, 'D', 'L-100', 'Sneaker', 'ID-1', 'Sommerware', 'S-1', 'H-1'), ({m}, 11, '4712', 'TAS', 6, NULL, 'L-200', 'Tasche', 'ID-2', NULL, 'S-2', 'H-2')," +
                                     $" ({m}, 12, '4711', 'SCH', 6, NULL, 'L-101', 'Sandale', NULL, NULL, NULL, NULL)");
            Datenbank.Sql(parameter, $"INSERT INTO dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_farbe) VALUES ({m}, 10, 1, 'ROT'), ({m}, 11, 1, 'BLA'), ({m}, 12, 1, 'GRU')");
            // The ipos code is stored with pos_ref 3. As a Fremd-EAN it therefore points to size
            // 40, while the IPOS lookup of the same string gives size 39. The Barcodesuche test
            // expects both hits.
            Datenbank.Sql(parameter, "INSERT INTO dbo.aean (aean_mandant, aean_ean13, aean_key_agru, aean_key_aaus, aean_pos_ref) VALUES " +
                                     $"({m}, '4000000000017', 11, 1, 0), ({m}, '4711', 11, 1, 0), ({m}, '{ipos}', 10, 1, 3), ({m}, '{m:00}0000110100', 12, 1, 0)");
            // With null, option 108 is not written at all. The second test relies on this to show
            // that the combined barcode search then finds nothing.
            if (barcodeOption != null)
            {
                Datenbank.Sql(parameter, $"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES ({m}, 108, '{barcodeOption}')");
            }
            // The same parameter is returned so that a test can seed and keep the parameter in one
            // expression.
            return parameter;
        }

        /// <summary>
        /// Each hit becomes key/variant/number/size/position. Article 11 has no size, so it prints
        /// as "11/1/4712//0" with the empty size left between the slashes.
        /// </summary>
        private static string _Treffer(IEnumerable<ArtikelSuche> liste)
        {
            return string.Join(" ", liste.Select(x => $"{x.agru_key_agru}/{x.aaus_key_aaus}/{x.agru_anr}/{x.grps_groesse}/{x.grps_pos_ref}"));
        }

        [Fact]
        public void Barcodesuche()
        {
            // Option 108 gets the value 7, so every barcode kind the combined search offers is
            // switched on.
            var parameter = LegeArtikelAn(_Datenbank.Fuer(81), 7);
            var suche = new BarcodeSucheImplementation();

            // Surrounding spaces are ignored, and the code without the Mandant prefix still finds
            // only the size-39 hit, not the Fremd-EAN one.
            Assert.Equal("10/1/4711/39/2", _Treffer(suche.HoleSuchergebnis(parameter, " 0000100102 ")));
            // With the prefix, the IPOS hit (size 39) comes first, followed by the Fremd-EAN hit
            // (size 40) for the same string.
            Assert.Equal("10/1/4711/39/2 10/1/4711/40/3", _Treffer(suche.HoleSuchergebnis(parameter, "810000100102")));
            Assert.Equal("11/1/4712//0", _Treffer(suche.HoleSuchergebnis(parameter, "4000000000017")));
            // One digit short of the full code gives no hit.
            Assert.Empty(suche.HoleSuchergebnis(parameter, "81000010010"));
            Assert.Empty(suche.HoleSuchergebnis(parameter, string.Empty));
            // "4711" is an aean entry of article 11, yet it is not found until option 112 is set
            // to 1 on the next lines.
            Assert.Empty(suche.HoleSuchergebnis(parameter, "4711"));
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (81, 112, '1')");
            Assert.Equal("11/1/4712//0", _Treffer(suche.HoleSuchergebnis(parameter, "4711")));

            // The aind code gives no hit until IposNl is switched on; it then resolves to size 38
            // at position 1.
            Datenbank.Sql(parameter, "INSERT INTO dbo.aind (aind_mandant, aind_code, aind_key_agru, aind_key_aaus, aind_pos_ref) VALUES (81, 'NL-7', 10, 1, 1)");
            Assert.Empty(suche.HoleSuchergebnis(parameter, "NL-7"));
            parameter.IposNl = true;
            Assert.Equal("10/1/4711/38/1", _Treffer(suche.HoleSuchergebnis(parameter, "NL-7")));
        }

        [Fact]
        public void Barcodesucher_suchen_nur_mit_ihrem_Bit_in_Option_108()
        {
            // With no option 108 row, the combined search returns nothing even though IposNl is on
            // and the code exists.
            var parameter = LegeArtikelAn(_Datenbank.Fuer(83), null);
            parameter.IposNl = true;
            Assert.Empty(new BarcodeSucheImplementation().HoleSuchergebnis(parameter, "830000100102"));
            // Option 108 becomes 1 and the same string is added as an aind code. The combined
            // search still returns only the IPOS hit, not the aind or Fremd-EAN one.
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (83, 108, '1')");
            Datenbank.Sql(parameter, "INSERT INTO dbo.aind (aind_mandant, aind_code, aind_key_agru, aind_key_aaus, aind_pos_ref) VALUES (83, '830000100102', 10, 1, 1)");
            Assert.Equal("10/1/4711/39/2", _Treffer(new BarcodeSucheImplementation().HoleSuchergebnis(parameter, "830000100102")));
            // Each single searcher is given its own option value as the third argument, and that
            // value, not the stored option 1, decides. IPOS finds nothing with 6, while Fremd-EAN
            // with 2 and aind with 4 each return their row.
            Assert.Empty(new BarcodeSucherIpos().HoleSuchergebnis(parameter, "830000100102", 6));
            Assert.Equal("10/1/4711/40/3", _Treffer(new BarcodeSucherFremdEan().HoleSuchergebnis(parameter, "830000100102", 2)));
            Assert.Equal("10/1/4711/38/1", _Treffer(new BarcodeSucherAind().HoleSuchergebnis(parameter, "830000100102", 4)));
        }

        [Fact]
        public void Artikelsuche_ueber_Artikelnummer()
        {
            // Option 108 gets the value 3 and option 112 is set as well, so article number and
            // barcode routes are both open for the calls below.
            var parameter = LegeArtikelAn(_Datenbank.Fuer(84), 3);
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (84, 112, '1')");
            var suche = new ArtikelSucheImplementation();

            // The "@@@6" suffix restricts hits to Lieferant 6, leaving only article 12 for number
            // 4711.
            Assert.Equal("12/1/4711//0", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "4711@@@6", 10)));
            // With a limit of 10 there are five hits: the three sizes of article 10, then article
            // 12, then article 11. A limit of 4 on the next line drops article 11.
            Assert.Equal("10/1/4711/38/1 10/1/4711/39/2 10/1/4711/40/3 12/1/4711//0 11/1/4712//0", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "4711", 10)));
            Assert.Equal("10/1/4711/38/1 10/1/4711/39/2 10/1/4711/40/3 12/1/4711//0", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "4711", 4)));
            // Warengruppe "TAS" together with the wildcard "47*" narrows the result to article 11.
            Assert.Equal("11/1/4712//0", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, "TAS", "47*", 10)));
            // An IPOS code passed as article number yields article 10 with no size and pos_ref
            // 255. The constructor with an explicit mapper and DbSessionFactory must give the same
            // result.
            Assert.Equal("10/1/4711//255", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "840000100102", 10)));
            var ueberSitzungen = new ArtikelSucheImplementation(new ArtikelSucheMapper(), new DbSessionFactory());
            Assert.Equal("10/1/4711//255", _Treffer(ueberSitzungen.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "840000100102", 10)));
        }

        [Fact]
        public void Schnellerfassung_liefert_einen_Artikel_ohne_Groesse()
        {
            var parameter = LegeArtikelAn(_Datenbank.Fuer(85), 3);
            var suche = new ArtikelSucheImplementation();

            // A limit of 1 returns one entry per article, without a size and with pos_ref 255.
            Assert.Equal("11/1/4712//255", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "4712", 1)));
            Assert.Equal("10/1/4711//255", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "850000100102", 1)));
            // The expected hit carries article 11 with an empty article number.
            Assert.Equal("11/1///255", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "850000110100", 1)));
            // A null number and a limit of 0 both return an empty result. The limit of 0 also
            // writes a log entry naming maximaleAnzahlTreffer, which the next assertion checks.
            Assert.Empty(suche.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, null, 10));
            Assert.Empty(suche.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "4711", 0));
            Assert.Contains("maximaleAnzahlTreffer", Datenbank.Log());
        }

        [Fact]
        public void Artikelsuche_ueber_andere_Felder()
        {
            // Option 108 is set to 0.
            var parameter = LegeArtikelAn(_Datenbank.Fuer(86), 0);
            var suche = new ArtikelSucheImplementation();
            // Reduces hits to distinct article keys in their returned order, because these
            // searches may return one row per size.
            Func<IEnumerable<ArtikelSuche>, int[]> artikel = x => x.Select(y => y.agru_key_agru).Distinct().ToArray();

            // The wildcard "47*" matches both numbers 4711 and 4712, so all three articles are
            // hit.
            Assert.Equal(new[] { 10, 11, 12 }, artikel(suche.HoleSuchergebnisAlleArtikel(parameter, "47*", 10)));
            // "l-1" matches L-100 and L-101 in spite of the lower case. The "@@@6" form on the
            // next line keeps only Lieferant 6.
            Assert.Equal(new[] { 10, 12 }, artikel(suche.HoleSuchergebnisViaBestellnummer(parameter, "l-1", 10)));
            Assert.Equal(new[] { 12 }, artikel(suche.HoleSuchergebnisViaBestellnummer(parameter, "L-1@@@6", 10)));
            Assert.Equal(new[] { 10 }, artikel(suche.HoleSuchergebnisViaModell(parameter, "sneak", 10)));
            // "Sneak" would match Sneaker, but Sneaker belongs to Lieferant 5, so the "@@@6"
            // restriction leaves nothing.
            Assert.Empty(suche.HoleSuchergebnisViaModell(parameter, "Sneak@@@6", 10));
            Assert.Equal(new[] { 11 }, artikel(suche.HoleSuchergebnisViaIdent(parameter, "ID-2@@@6", 10)));
            // A leading wildcard matches the end of the remark "Sommerware".
            Assert.Equal(new[] { 10 }, artikel(suche.HoleSuchergebnisViaBemerkung(parameter, "*ware", 10)));
            Assert.Equal(new[] { 11 }, artikel(suche.HoleSuchergebnisViaSelviroAnr(parameter, "S-2", 10)));
            // Number 4711 with Lieferant 6 picks article 12. Adding the matching Selviro and
            // manufacturer numbers for Lieferant 5 gives exactly one hit, and a mismatching
            // manufacturer number gives none.
            Assert.Equal(new[] { 12 }, artikel(suche.HoleSuchergebnisFuerSelviro(parameter, "4711", null, null, 6, null)));
            Assert.Single(suche.HoleSuchergebnisFuerSelviro(parameter, "4711", "S-1", "H-1", 5, 1));
            Assert.Empty(suche.HoleSuchergebnisFuerSelviro(parameter, "4711", "S-1", "H-2", 5, null));

            // A null search text raises ArgumentNullException, and a limit of 0 raises
            // ArgumentException, instead of returning empty as in the earlier number search.
            Assert.Throws<ArgumentNullException>(() => suche.HoleSuchergebnisViaIdent(parameter, null, 10));
            Assert.Throws<ArgumentException>(() => suche.HoleSuchergebnisViaBemerkung(parameter, "x", 0));
        }

        [Fact]
        public void Artikelsuche_der_Kasse()
        {
            var parameter = LegeArtikelAn(_Datenbank.Fuer(87), 3);
            var suche = new RvwArtikelSucheImplementation();

            // The cashier search finds the bare code without the Mandant prefix at size 39. With
            // the prefix it returns article 10 without a size and with pos_ref 0.
            Assert.Equal("11/1/4712//0", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, "4712", 10)));
            Assert.Equal("10/1/4711/39/2", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, "0000100102", 10)));
            Assert.Equal("10/1/4711//0", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, "870000100102", 10)));
            // The Fremd-EAN code of article 12 returns both article 11 and article 12.
            Assert.Equal("11/1/4712//0 12/1/4711//0", _Treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, "870000110100", 10)));
            Assert.Empty(suche.HoleSuchergebnisViaArtikelnummer(parameter, "999", 10));
            // The constructor with an explicit mapper and session factory must give the same
            // size-39 hit.
            var ueberSitzungen = new RvwArtikelSucheImplementation(new RvwArtikelSucheMapper(), new DbSessionFactory());
            Assert.Equal("10/1/4711/39/2", _Treffer(ueberSitzungen.HoleSuchergebnisViaArtikelnummer(parameter, "0000100102", 10)));
            Assert.Equal(new[] { 12 }, suche.HoleSuchergebnisViaBestellnummer(parameter, "L-1@@@6", 10).Select(x => x.agru_key_agru));

            // Here a null article number raises ArgumentNullException, and a limit of 0 on the
            // order-number search raises ArgumentException.
            Assert.Throws<ArgumentNullException>(() => suche.HoleSuchergebnisViaArtikelnummer(parameter, null, 10));
            Assert.Throws<ArgumentException>(() => suche.HoleSuchergebnisViaBestellnummer(parameter, "L", 0));
        }

        [Fact]
        public void Groessensuchen()
        {
            var parameter = LegeArtikelAn(_Datenbank.Fuer(88), 0);
            // The extra Größengänge 'K' and 'DX' show that the size search matches only by prefix:
            // "d" finds 'D' and 'DX' but not 'K'.
            Datenbank.Sql(parameter, "INSERT INTO dbo.grps (grps_mandant, grps_gg, grps_pos_ref, grps_groesse) VALUES (88, 'K', 1, 'S'), (88, 'DX', 1, '44')");
            // Stock rows for article 10, variant 1: position 1 branch 1 (4/1), position 2 branch 1
            // (2/0) and position 2 branch 2 (5/3). The rows for article 11 and for variant 2 must
            // not appear.
            Datenbank.Sql(parameter, "INSERT INTO dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_pos_ref, abes_key_fili, abes_bestand, abes_umsatz) VALUES " +
                                     "(88, 10, 1, 1, 1, 4, 1), (88, 10, 1, 2, 1, 2, 0), (88, 10, 1, 2, 2, 5, 3), (88, 11, 1, 1, 1, 9, 9), (88, 10, 2, 3, 1, 9, 9)");

            // Results are sorted before comparing, so the order the search returns is not checked.
            // Size 44 comes from Größengang 'DX'.
            Assert.Equal(new[] { "38", "39", "40", "44" }, new GroesseSucheImplementation().HoleSuchergebnis(parameter, "d", 10).Select(x => x.grps_groesse).OrderBy(x => x));
            // Five size rows exist in total: three 'D', one 'K' and one 'DX'.
            Assert.Equal(5, new GroesseSucheImplementation().HoleAlle(parameter).Count);
            // The expected values match stock taken from branch 1 rows and turnover taken from
            // branch 2 rows. Size 38 shows 4 and 0, size 39 shows 2 and 3, and size 40, which has
            // no rows, shows zeros.
            Assert.Equal(new[] { "38:4:0", "39:2:3", "40:0:0" }, new GroesseSucheMitBestandImplementation().HoleGroessenMitBestand(parameter, "D", 10, 1, 1, 2)
                .Select(x => $"{x.grps_groesse}:{x.Bestand}:{x.Umsatz}"));
            // Only branch 2 stock of article 10, variant 1 counts: 5 at position 2, and 0 for the
            // sizes without a row.
            Assert.Equal(new[] { "38:0", "39:5", "40:0" }, new GroessenSucheMitTransferbestandImplementation().HoleGroessenMitTransferbestand(parameter, 10, 1, 2)
                .Select(x => $"{x.grps_groesse}:{x.Bestand}"));
        }
    }
}
