/*
 * Tests the search and lookup services against the shared Datenbank fixture. Each test gets
 * connection parameters for its own tenant number through Fuer and seeds only the tables it needs
 * with raw SQL. It then calls one service and compares the result, which is often rendered as
 * colon- or dot-joined strings so that a whole list fits in one assertion. LegeEtikettenAn creates
 * a label folder on disk and registers it for a tenant, and Bezeichnungen turns a mixed result
 * list into one sorted string. Some tests also read the fixture log to check that a failure was
 * written there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Die Auswahllisten: Gruppierungen und Sortierungen, die Suche je Gruppierungsebene, Etikettentypen, Bonpositionen,
    /// Belege, das Vorkommen einer Filiale, Aufträge, Lieferanten und Kunden. Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class SuchlistenTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// xUnit creates one fixture for the class and passes it to every test, so the separate
        /// tenant numbers are what keep the seeded rows apart.
        /// </summary>
        private readonly Datenbank _Datenbank;

        public SuchlistenTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        /// <summary>
        /// Ein Ordner mit den Etiketten Artikel, Preis und Schuhkarton (und einer anderen Datei) in &lt;ordner&gt;\Etiketten,
        /// als Option 5003 des Mandanten eingetragen.
        /// </summary>
        public static string LegeEtikettenAn(ServerParameter parameter)
        {
            // The GUID suffix gives every call a fresh folder under the temp path, so two calls
            // never share label files.
            var ordner = Path.Combine(Path.GetTempPath(), "ipos-etiketten-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(ordner, "Etiketten"));
            // Notiz.txt sits next to the three .lbl files so the label services can show that they
            // ignore other file types. Etikettentypen expects only the three .lbl files after
            // copying.
            foreach (var datei in new[] { "Artikel.lbl", "Preis.lbl", "Schuhkarton.lbl", "Notiz.txt" })
            {
                // The file content is just the file name, because only the names matter to the
                // searches.
                File.WriteAllText(Path.Combine(ordner, "Etiketten", datei), datei);
            }
            // The option stores the base folder and not the Etiketten subfolder. The services add
            // Etiketten themselves, as the logged path for '/gibt/es/nicht' in Etikettentypen
            // shows.
            Datenbank.Sql(parameter, $"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES ({parameter.Mandant}, 5003, '{ordner}')");
            return ordner;
        }

        /// <summary>
        /// Flattens a mixed result into one space-separated string sorted alphabetically. Trmk rows
        /// give trmk_bez, Grps rows give grps_groesse, and every other element is cast to
        /// EtikettentypSuche, so a result of another type throws InvalidCastException. Sorting
        /// makes the comparison independent of the order the service returns.
        /// </summary>
        public static string Bezeichnungen(Ergebnis<ObservableCollection<IAbbildung>> ergebnis)
        {
            return string.Join(" ", ergebnis.Wert.Select(x => x is Trmk trmk ? trmk.trmk_bez : x is Grps grps ? grps.grps_groesse : ((EtikettentypSuche)x).EtikettentypBezeichnung).OrderBy(x => x));
        }

        [Fact]
        public void GruppierungenMitFarbstellenWarengruppenUndFedas()
        {
            var parameter = _Datenbank.Fuer(91);
            // The number of colour levels follows the longest colour code of the tenant. Tenant 91
            // gets three levels from 'ROT', while tenants 92 and 93 only get one- and two-digit
            // levels from 'BL'.
            Datenbank.Sql(parameter, "INSERT INTO dbo.farb (farb_mandant, farb_farbe) VALUES (91, 'BL'), (91, 'ROT'), (92, 'BL'), (93, 'BL')");
            // gebe controls the goods-group levels. For tenant 91, length 2 gives the one- and
            // two-digit levels. For tenant 92, with gebe_fedas set and length 5, the list stops at
            // three digits and then adds Untergruppe, Hauptgruppe, Erlebnisbereich and Kategorie.
            // Tenant 93 has no gebe row and gets no goods-group level at all.
            Datenbank.Sql(parameter, "INSERT INTO dbo.gebe (gebe_mandant, gebe_fedas, gebe_len_wgru) VALUES (91, 0, 2), (92, 1, 5)");
            // Option 5101 replaces the name of level key 9. Tenant 93 has no such option and shows
            // the default "Absatz" for that key.
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (91, 5101, 'Absatzhöhe')");
            // Renders
            // AnzeigeSchluessel:KeyGruppierung:GruppierungSchluessel:GruppierungBezeichnung.
            // AnzeigeSchluessel counts the rows from 1, while KeyGruppierung names the kind of
            // level. With 0 as the third argument the full list still comes back.
            Func<int, string[]> liste = m => new GruppierungSucheImplementation().HoleSuchergebnis(_Datenbank.Fuer(m), string.Empty, 0)
                .Select(x => $"{x.AnzeigeSchluessel}:{x.KeyGruppierung}:{x.GruppierungSchluessel}:{x.GruppierungBezeichnung}").ToArray();

            var gruppierungen = liste(91);
            Assert.Equal(new[] { "1:1:1:Warengr 1-Stellig", "2:1:2:Warengr 2-Stellig", "3:2:1:Farbe. 1-Stellig", "4:2:2:Farbe. 2-Stellig", "5:2:3:Farbe. 3-Stellig", "6:4:0:Filiale" },
                gruppierungen.Take(6));
            // Entries 11 to 13 of tenant 91 carry keys 9 to 11, so from here on the display number
            // runs two ahead of the key, up to the last entry 23:21.
            Assert.Equal(new[] { "11:9:0:Absatzhöhe", "12:10:0:Branche", "13:11:0:Erlebnis" }, gruppierungen.Skip(10).Take(3));
            Assert.Equal("23:21:0:Disposaison", gruppierungen.Last());

            Assert.Equal(new[] { "1:1:1:Warengr 1-Stellig", "2:1:2:Warengr 2-Stellig", "3:1:3:Warengr 3-Stellig", "4:3:4:Untergruppe", "5:3:3:Hauptgruppe",
                                 "6:3:2:Erlebnisbereich", "7:3:1:Kategorie", "8:2:1:Farbe. 1-Stellig", "9:2:2:Farbe. 2-Stellig", "10:4:0:Filiale" }, liste(92).Take(10));
            Assert.Equal(new[] { "1:2:1:Farbe. 1-Stellig", "2:2:2:Farbe. 2-Stellig", "3:4:0:Filiale" }, liste(93).Take(3));
            Assert.Contains("8:9:0:Absatz", liste(93));
            // Tenant 90 gets colours only: 'ABC' gives a third colour level, and without a gebe
            // row the list again starts with colours.
            Datenbank.Sql(parameter, "INSERT INTO dbo.farb (farb_mandant, farb_farbe) VALUES (90, 'ZZ'), (90, 'ABC')");
            Assert.Equal(new[] { "1:2:1:Farbe. 1-Stellig", "2:2:2:Farbe. 2-Stellig", "3:2:3:Farbe. 3-Stellig", "4:4:0:Filiale" }, liste(90).Take(4));
            // Tenant 89 has no colour and no gebe rows, so Filiale is the first level.
            Assert.Equal("1:4:0:Filiale", liste(89).First());
        }

        [Fact]
        public void Sortierungen()
        {
            // The eight sort options are fixed. They come back in full for tenant 94, even with
            // the search text "x" and 5 as the third argument.
            Assert.Equal(new[] { "1:Nummer", "2:Bezeichnung", "3:AQ", "4:DB", "5:Umsatz Menge", "6:Umsatz Wert", "7:Rohertrag", "8:Rohertrag Prozent" },
                new SortierungSucheImplementation().HoleSuchergebnis(_Datenbank.Fuer(94), "x", 5).Select(x => $"{x.KeySortierung}:{x.SortierungBezeichnung}"));
        }

        [Fact]
        public void SucheJeGruppierungsebene()
        {
            var parameter = _Datenbank.Fuer(95);
            // Tenant 96's 'Adam' also contains "ad". Its absence from the "ad" search shows that
            // the search stays within tenant 95.
            Datenbank.Sql(parameter, "INSERT INTO dbo.trmk (trmk_mandant, trmk_trademark, trmk_bez) VALUES (95, 'ADI', 'Adidas'), (95, 'NIK', 'Nike'), (95, 'PUM', 'Puma'), (96, 'ADA', 'Adam')");
            // Neither '38' nor 'M' contains "D", so the "D" search on the Gruppen level matches on
            // grps_gg and returns the size of group D.
            Datenbank.Sql(parameter, "INSERT INTO dbo.grps (grps_mandant, grps_gg, grps_pos_ref, grps_groesse) VALUES (95, 'D', 1, '38'), (95, 'H', 1, 'M')");
            LegeEtikettenAn(parameter);
            var suche = new AbbildungSucheImplementation();

            Assert.Equal("Adidas", Bezeichnungen(suche.HoleSuchergebnisFuer(parameter, "ad", 10, GruppierungsebeneTyp.Handelsmarke)));
            Assert.Equal("Nike", Bezeichnungen(suche.HoleSuchergebnisFuer(parameter, "nik", 10, GruppierungsebeneTyp.Handelsmarke)));
            // With 1 as the third argument exactly one brand comes back.
            Assert.Single(suche.HoleSuchergebnisFuer(parameter, "i", 1, GruppierungsebeneTyp.Handelsmarke).Wert);
            // "ar" finds Artikel and Schuhkarton but not Preis, so label names match anywhere in
            // the name and regardless of case. Notiz.txt never shows up.
            Assert.Equal("Artikel Schuhkarton", Bezeichnungen(suche.HoleSuchergebnisFuer(parameter, "ar", 10, GruppierungsebeneTyp.EtikettenTyp)));
            Assert.Equal("38", Bezeichnungen(suche.HoleSuchergebnisFuer(parameter, "D", 10, GruppierungsebeneTyp.Gruppen)));

            // The Stunde level has no search. The service throws KeyNotFoundException and also
            // writes it to the log.
            Assert.Throws<KeyNotFoundException>(() => suche.HoleSuchergebnisFuer(parameter, "1", 10, GruppierungsebeneTyp.Stunde));
            Assert.Contains("KeyNotFoundException", Datenbank.Log());
        }

        [Fact]
        public void Etikettentypen()
        {
            var parameter = _Datenbank.Fuer(97);
            var ordner = LegeEtikettenAn(parameter);
            var etiketten = new EtikettenTypSucheImplementation();
            var ipos = Path.Combine(ordner, "Etiketten", "IPOS");

            // The path stays null although option 5003 is set. It only points to Etiketten\IPOS
            // once the copy below has created that folder.
            Assert.Null(etiketten.EtikettenPfad(parameter));
            Assert.False(etiketten.KopiereEtikettenVonSeppInIpos(parameter).HatFehler());
            Assert.Equal(ipos, etiketten.EtikettenPfad(parameter));
            // Only the .lbl files are copied into IPOS, and Notiz.txt stays behind.
            Assert.Equal(new[] { "Artikel.lbl", "Preis.lbl", "Schuhkarton.lbl" }, Directory.GetFiles(ipos).Select(Path.GetFileName).OrderBy(x => x));

            // All three names contain an r, so the pattern with a leading * and a trailing %
            // matches every label.
            var treffer = etiketten.HoleSuchergebnisFuer(parameter, "*R%", 10, GruppierungsebeneTyp.EtikettenTyp).Wert.Cast<EtikettentypSuche>().ToList();
            Assert.Equal(new[] { "Artikel", "Preis", "Schuhkarton" }, treffer.Select(x => x.EtikettentypBezeichnung).OrderBy(x => x));
            // EtikettentypKennzeichen numbers the hits from 1 in the order they are returned.
            Assert.Equal(new[] { 1, 2, 3 }, treffer.Select(x => x.EtikettentypKennzeichen));

            Assert.Equal("Preis", etiketten.NameOhneErweiterung(Path.Combine(ipos, "Preis.lbl")));
            Assert.False(etiketten.Loesche(parameter, Path.Combine(ipos, "Preis.lbl")).HatFehler());
            // Deleting a file that is already gone reports no error either.
            Assert.False(etiketten.Loesche(parameter, Path.Combine(ipos, "Preis.lbl")).HatFehler());
            // After Preis is deleted, "i" matches only Artikel, because Schuhkarton contains no i.
            Assert.Equal("Artikel", Bezeichnungen(etiketten.HoleSuchergebnisFuer(parameter, "i", 10, GruppierungsebeneTyp.EtikettenTyp)));

            // Tenant 98 has no option 5003, so the search is empty, the path is null and the
            // missing option is logged.
            var ohneOption = _Datenbank.Fuer(98);
            Assert.Empty(etiketten.HoleSuchergebnisFuer(ohneOption, string.Empty, 10, GruppierungsebeneTyp.EtikettenTyp).Wert);
            Assert.Null(etiketten.EtikettenPfad(ohneOption));
            Assert.Contains("IposBasisPfad in Optionen nicht festgelegt.", Datenbank.Log());
            // The option now points to a folder that does not exist. The search is still empty,
            // and the log names the path with Etiketten added.
            Datenbank.Sql(ohneOption, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (98, 5003, '/gibt/es/nicht')");
            Assert.Empty(etiketten.HoleSuchergebnisFuer(ohneOption, string.Empty, 10, GruppierungsebeneTyp.EtikettenTyp).Wert);
            Assert.Contains("Der Pfad /gibt/es/nicht/Etiketten existiert nicht.", Datenbank.Log());
        }

        [Fact]
        public void BonpositionenUndBelege()
        {
            var parameter = _Datenbank.Fuer(99);
            // The results show fili_fili, so each position is joined to its branch: key 1 shows as
            // 10 and key 2 as 20.
            Datenbank.Sql(parameter, "INSERT INTO dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz, fili_bez, fili_iln) VALUES (99, 1, 10, 'Zehn', 'Zehn', ''), (99, 2, 20, 'Zwanzig', 'Zwanzig', '')");
            // Four receipts: three of type 1 with number 4 in branches 10 and 20 and in registers
            // 3 and 6, plus receipt 5 of type 2.
            Datenbank.Sql(parameter, "INSERT INTO dbo.kabk (kabk_mandant, kabk_key_fili, kabk_kasse, kabk_key_kast, kabk_bonnr, kabk_bonart) VALUES " +
                                     "(99, 1, 2, 3, 4, 1), (99, 1, 2, 3, 5, 2), (99, 2, 2, 3, 4, 1), (99, 1, 2, 6, 4, 1)");
            // Receipt 4 in branch 10, register 3 has a second position with pos_ref 255. It never
            // appears in the results, so each receipt yields only its agru-41 row.
            Datenbank.Sql(parameter, "INSERT INTO dbo.kabp (kabp_mandant, kabp_key_fili, kabp_kasse, kabp_key_kast, kabp_bonnr, kabp_pos, kabp_pos_ref, kabp_key_agru) VALUES " +
                                     "(99, 1, 2, 3, 4, 1, 1, 41), (99, 1, 2, 3, 4, 2, 255, 0), (99, 1, 2, 3, 5, 1, 1, 51), (99, 2, 2, 3, 4, 1, 2, 42), (99, 1, 2, 6, 4, 1, 3, 43)");
            // Renders branch.kasse.register.receipt:agru and sorts the rows so that result order
            // does not matter.
            Func<string, string[]> suche = text => new KabpSucheImplementation().HoleSuchergebnis(parameter, text, 10)
                .Select(x => $"{x.fili_fili}.{x.kabp_kasse}.{x.kabk_key_kast}.{x.kabp_bonnr}:{x.kabp_key_agru}").OrderBy(x => x).ToArray();

            Assert.Equal(new[] { "10.2.3.4:41" }, suche("10.2.3.4"));
            // A partial key "10.2" matches the leading parts: branch 10, kasse 2, in both
            // registers 3 and 6.
            Assert.Equal(new[] { "10.2.3.4:41", "10.2.6.4:43" }, suche("10.2"));
            Assert.Equal(new[] { "10.2.3.4:41", "10.2.6.4:43", "20.2.3.4:42" }, suche("0.0.0.4"));
            Assert.Equal(new[] { "10.2.3.4:41", "10.2.6.4:43", "20.2.3.4:42" }, suche("4"));
            // Receipt 5 exists but has type 2, and "5" finds nothing. Text that is not numeric,
            // like "Bon", finds nothing either and does not throw.
            Assert.Empty(suche("5"));
            Assert.Empty(suche("Bon"));

            Datenbank.Sql(parameter, "INSERT INTO dbo.kdau (kdau_mandant, kdau_key_kdau, kdau_beleg, kdau_key_kund) VALUES (99, 1, 'KA-1001', 7), (99, 2, 'KA-2001', 8), (1, 3, 'KA-1002', 9)");
            // "a-1" matches KA-1001 anywhere in the number and regardless of case. KA-1002 belongs
            // to tenant 1 and is not returned.
            Assert.Equal(new[] { "KA-1001" }, new BelegSucheImplementation().HoleSuchergebnisAlleBelege(parameter, "a-1", 10).Select(x => x.kdau_beleg));
        }

        [Fact]
        public void VorkommenEinerFiliale()
        {
            var parameter = _Datenbank.Fuer(101);
            Datenbank.Sql(parameter, "INSERT INTO dbo.kass (kass_mandant, kass_key_fili, kass_kasse) VALUES (101, 7, 1), (101, 7, 2)");
            // Branch 7 has one stock row with stock 5 and disposition 4.
            Datenbank.Sql(parameter, "INSERT INTO dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_pos_ref, abes_key_fili, abes_bestand, abes_dispo) VALUES (101, 1, 1, 1, 7, 5, 4)");
            // The movements of branch 7 add up to 2 + 3 = 5. The booking below has quantity 3, so
            // the largest gap is 5 − 3 = 2, which is the "bis zu 2" in the message.
            Datenbank.Sql(parameter, "INSERT INTO dbo.bebw (bebw_mandant, bebw_key_fili, bebw_menge) VALUES (101, 7, 2), (101, 7, 3), (102, 8, 1)");
            Datenbank.Sql(parameter, "INSERT INTO dbo.bkor (bkor_mandant, bkor_key_agru, bkor_key_aaus, bkor_budat, bkor_warengrp, bkor_key_lief, bkor_risiko, bkor_farbe, bkor_key_fili, bkor_menge, bkor_dispo) " +
                                     "VALUES (101, 1, 1, '2026-01-01', '1', 1, 'R', 'ROT', 7, 3, 4)");
            // Branch 9 has open quantity 2 − 0 = 2 in its order positions and 0 elsewhere, which
            // gives the open-quantity message with 2. Branch 7 gets no such message. That fits its
            // first row, 6 − 2 = 4, matching abes_dispo and bkor_dispo of 4, with the status-4 row
            // left out.
            Datenbank.Sql(parameter, "INSERT INTO dbo.bpag (bpag_mandant, bpag_key_fili, bpag_menge, bpag_eing_menge, bpag_statusWE) VALUES (101, 7, 6, 2, 1), (101, 7, 9, 0, 4), (101, 9, 2, 0, 0)");
            var vorkommen = new FilialVorkommenImplementation();

            Assert.Equal(new[] { "Die Filiale hat noch 1 Artikelbestände.", "Die Filiale hat noch 2 Kassen.",
                                 "Die Bestände der Filiale in Artikelbestand, Bestandsbewegungen und Buchungen weichen um bis zu 2 voneinander ab." },
                vorkommen.ErmittleFilialVorkommen(parameter, 7).Fehlermeldungen.Select(x => x.Fehlermeldung));
            Assert.Equal(new[] { "Die offenen Bestellmengen der Filiale in Artikelbestand, Bestellpositionen und Buchungen weichen um bis zu 2 voneinander ab." },
                vorkommen.ErmittleFilialVorkommen(parameter, 9).Fehlermeldungen.Select(x => x.Fehlermeldung));
            // Branch 8 only has a movement under tenant 102, so tenant 101 reports nothing for it.
            Assert.False(vorkommen.ErmittleFilialVorkommen(parameter, 8).HatFehler());
            Assert.Throws<ArgumentNullException>(() => vorkommen.ErmittleFilialVorkommen(null, 7));
        }

        [Fact]
        public void AuftraegeUndLieferanten()
        {
            var parameter = _Datenbank.Fuer(103);
            // Supplier 5 has A-100 and B-200, and supplier 6 has A-300. A-400 belongs to tenant
            // 104 and must not appear.
            Datenbank.Sql(parameter, "INSERT INTO dbo.bkop (bkop_mandant, bkop_key_bkop, bkop_key_lief, bkop_auftrag) VALUES (103, 1, 5, 'A-100'), (103, 2, 5, 'B-200'), (103, 3, 6, 'A-300'), (104, 4, 5, 'A-400')");
            var auftraege = new KompatiblerAuftragImplementation();
            Assert.Equal(new[] { "A-100", "B-200" }, auftraege.LadeKompatibleAuftraegeFuerEinenLieferanten(parameter, 5).Select(x => x.bkop_auftrag).OrderBy(x => x));
            // The text before @@@ is the search text and the number after it is the supplier key,
            // so "a" within supplier 5 leaves only A-100.
            Assert.Equal(new[] { "A-100" }, auftraege.HoleSuchergebnisFuerEinenLieferanten(parameter, "a@@@5", 10).Select(x => x.bkop_auftrag));
            Assert.Equal(new[] { "A-300" }, auftraege.HoleSuchergebnisFuerEinenLieferanten(parameter, "6", 10).Select(x => x.bkop_auftrag));
            // Text without @@@ is read as a supplier key, so "A" throws FormatException.
            Assert.Throws<FormatException>(() => auftraege.HoleSuchergebnisFuerEinenLieferanten(parameter, "A", 10));

            Datenbank.Sql(parameter, "INSERT INTO dbo.lief (lief_mandant, lief_key_lief, lief_lief, lief_kurz) VALUES (103, 5, 12, 'Lowa'), (103, 6, 120, 'Lloyd'), (103, 7, 8, 'Meindl')");
            var lieferanten = new LiefSucheImplementation();
            // Both supplier searches must give the same answers to the same inputs.
            foreach (var suche in new Func<ServerParameter, string, int, ObservableCollection<LiefSuche>>[] { lieferanten.HoleSuchergebnis, new LiefSucheManuelleAnlageImplementation().HoleSuchergebnis })
            {
                Assert.Equal(new[] { "Lloyd", "Lowa" }, suche(parameter, "L*", 10).Select(x => x.lief_kurz).OrderBy(x => x));
                // "12" finds Lowa but not Lloyd with number 120, so a number matches the whole
                // supplier number.
                Assert.Equal(new[] { "Lowa" }, suche(parameter, "12", 10).Select(x => x.lief_kurz));
            }
            Assert.Equal(3, lieferanten.HoleAlle(parameter).Count);
        }

        [Fact]
        public void Kundensuche()
        {
            var parameter = _Datenbank.Fuer(105);
            // Customer 1234 has kund_deldat set and never shows up, even though its address
            // contains "e".
            Datenbank.Sql(parameter, "INSERT INTO dbo.kund (kund_mandant, kund_key_kund, kund_kund, kund_deldat) VALUES (105, 100, 12, NULL), (105, 101, 123, NULL), (105, 102, 1234, '2026-01-01')");
            // Customer 100 has a second address of type 2 and a PO box on the first one. Customer
            // 101 has a PO box but no street.
            Datenbank.Sql(parameter, "INSERT INTO dbo.adre (adre_mandant, adre_key_adre, adre_typ, adre_ansart, adre_name1, adre_name2, adre_strasse, adre_plz, adre_ort, adre_pofa) VALUES " +
                                     "(105, 100, 2, 1, 'Anna', 'Zander', 'Weg 1', '48683', 'Ahaus', '4711'), (105, 100, 2, 2, 'Anna', 'Zander Lager', 'Hof 2', '48683', 'Ahaus', NULL), " +
                                     "(105, 101, 2, 1, 'Bert', 'Becker', NULL, NULL, NULL, '99'), (105, 102, 2, 1, 'Gelöscht', 'Becker', 'Weg 3', '1', 'Ort', NULL)");
            Datenbank.Sql(parameter, "INSERT INTO dbo.kdap (kdap_mandant, kdap_key_kund, kdap_key_kdap, kdap_name) VALUES (105, 101, 1, 'Carl'), (105, 101, 2, 'Dora')");
            // Renders number:name2:street:istPostfachAdresse.
            Func<IEnumerable<KundSuche>, string[]> zeilen = liste => liste.Select(x => $"{x.kund_kund}:{x.adre_name2}:{x.adre_strasse}:{x.istPostfachAdresse}").ToArray();
            var suche = new KundSucheImplementation();

            // "12" does not find 123, so the customer number must match exactly. Customer 12
            // appears twice because its first address has a PO box: once as a street address
            // (False) and once as a PO box address (True).
            Assert.Equal(new[] { "12:Zander:Weg 1:False", "12:Zander:Weg 1:True" }, zeilen(suche.HoleSuchergebnis(parameter, "12", 10)));
            Assert.Equal(new[] { "12:Zander:Weg 1:False", "12:Zander:Weg 1:True" }, zeilen(new KundSucheImplementation(new KundSucheMapper()).HoleSuchergebnis(parameter, "12", 10)));
            // Becker has no street, so only its PO box row appears. The type-2 address "Zander
            // Lager" is left out here.
            Assert.Equal(new[] { "123:Becker::True", "12:Zander:Weg 1:False", "12:Zander:Weg 1:True" }, zeilen(suche.HoleSuchergebnis(parameter, "e", 10)));
            // HoleSuchergebnisAlleAdressen also returns the type-2 address, and without a PO box
            // it appears only once.
            Assert.Equal(new[] { "12:Zander:Weg 1:False", "12:Zander:Weg 1:True", "12:Zander Lager:Hof 2:False" },
                zeilen(new KundSucheImplementation().HoleSuchergebnisAlleAdressen(parameter, "zand", 10)));

            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Like, "adre_name2", "%e%");
            Assert.Equal(new[] { "12", "123" }, suche.HoleSuchergebnisMitMehrerenKriterien(parameter, filter, 10, false).Select(x => x.kund_kund.ToString()).OrderBy(x => x));
            // With true as the fourth argument only Becker remains, shown without the PO box flag.
            Assert.Equal(new[] { "123:Becker::False" }, zeilen(suche.HoleSuchergebnisMitMehrerenKriterien(parameter, filter, 10, true)));
            // The contact name Carl of customer 101 also leads to Becker.
            Assert.Equal(new[] { "123:Becker::False" }, zeilen(suche.HoleSuchergebnisMitMehrerenKriterien(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "kdap_name", "Carl"), 10, true)));
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (105, 5010, '1')");
            // Setting option 5010 to '1' leaves this result unchanged.
            Assert.Equal(new[] { "123:Becker::False" }, zeilen(suche.HoleSuchergebnisMitMehrerenKriterien(parameter, filter, 10, true)));
        }
    }
}
