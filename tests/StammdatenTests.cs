/*
 * Tests for the master-data services. Each test seeds rows under its own number, either with raw
 * SQL through Datenbank.Sql or through the services' own save methods, then asserts exact keys,
 * texts or error messages read back. Several tests also seed rows under a neighbouring number to
 * show that queries stay within the parameter they are given. The helper _Land builds new country
 * entities for the country test.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Saisons, Warengruppen, Länder, Mehrwertsteuer, Lieferantenfilialen, Treuepunkte, Buchungstexte, Prämien, Zahlungs- und
    /// Versandarten, Rabattlisten und Bankdaten. (Die Wasserschutzklassen und die Kennzeichentabellen des Verkaufs prüft
    /// ArtikelTests.Kennzeichentabellen, Spediteure, Vertreter, Mehrwertsteuerkennzeichen, Liso und die übrigen einfachen Tabellen
    /// ArtikelTests.Einfache_Tabellen.)
    /// Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class StammdatenTests : IClassFixture<Datenbank>
    {
        private readonly Datenbank _Datenbank;

        public StammdatenTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        [Fact]
        public void Saisons()
        {
            var parameter = _Datenbank.Fuer(31);
            Datenbank.Sql(parameter, "INSERT INTO dbo.sais (sais_mandant, sais_key_saison, sais_saison, sais_aktiv, sais_bez) VALUES " +
                                     "(31, 1, 8, 0, 'Standard'), (31, 2, 9, 0, 'Altware'), (31, 10, 1, 0, 'S10'), (31, 11, 2, 0, 'W11'), " +
                                     "(31, 12, 1, 1, 'S12'), (31, 13, 2, 0, 'W13'), (31, 14, 1, 0, 'S14'), (31, 16, 1, 0, 'S16')");
            var service = new SaisImplementation();
            Func<IEnumerable<Sais>, short[]> schluessel = x => x.Select(y => y.sais_key_saison).OrderBy(y => y).ToArray();

            // Only key 12 has sais_aktiv = 1 and is expected as the current season. Keys 11 and 13
            // are expected as previous and next.
            Assert.Equal(12, service.ErmittleAktuelleSaison(parameter).sais_key_saison);
            Assert.Equal(11, service.ErmittleVorSaison(parameter).sais_key_saison);
            Assert.Equal(13, service.ErmittleNaechsteSaison(parameter).sais_key_saison);
            // For key 14 no following season is expected: key 15 is absent, and 16 is not returned
            // even though it exists.
            Assert.Null(service.ErmittleSaisonNachAngegebenerSaison(parameter, new Sais { sais_key_saison = 14 }));
            Assert.Equal(new short[] { 11, 12 }, schluessel(service.ErmittleAktuelleUndVorSaison(parameter)));
            Assert.Equal(new short[] { 11, 12, 13 }, schluessel(service.ErmittleAktuelleVorUndNachSaison(parameter)));
            // For 1 the expected keys are 10, 12 and 14. Key 16 is left out although its
            // sais_saison is also 1.
            Assert.Equal(new short[] { 10, 12, 14 }, schluessel(service.ErmittleAktuelleListeFuer(parameter, 1)));
            Assert.Equal(8, service.ErmittleSaisonsNachOptionen(parameter).Count);

            // Without option 45 the season for new records is 13. After option 45 is stored with
            // "1", it becomes 12.
            Assert.Equal(13, service.ErmittleSaisonBeiNeuanlage(parameter).sais_key_saison);
            new OptiImplementation().Speichere(parameter, new Opti { opti_option = 45, opti_wert = "1", Status = ElementStatus.Neu });
            Assert.Equal(12, service.ErmittleSaisonBeiNeuanlage(parameter).sais_key_saison);

            // Without options 134 and 135 the Standard/Altware lookup throws. The values then
            // stored, 8 and 9, equal the sais_saison of the Standard and Altware rows.
            Assert.Equal("Standard und Altware sind nicht korrekt definiert.", Assert.Throws<ArgumentException>(() => service.ErmittleSaisonStandardware(parameter)).Message);
            new OptiImplementation().SpeichereListe(parameter, new List<Opti>
            {
                new Opti { opti_option = 135, opti_wert = "8", Status = ElementStatus.Neu },
                new Opti { opti_option = 134, opti_wert = "9", Status = ElementStatus.Neu }
            });
            Assert.Equal("Standard", service.ErmittleSaisonStandardware(parameter).sais_bez);
            Assert.Equal("Altware", service.ErmittleSaisonAltware(parameter).sais_bez);
            // This order is asserted without sorting: Altware first, then Standard.
            Assert.Equal(new[] { "Altware", "Standard" }, service.ErmittleSaisonsStandardUndAltware(parameter).Select(x => x.sais_bez));

            var ohneSaisons = _Datenbank.Fuer(32);
            // Number 32 has no seasons yet, so the lookups give null or an empty list instead of
            // throwing.
            Assert.Null(service.ErmittleAktuelleSaison(ohneSaisons));
            Assert.Null(service.ErmittleSaisonBeiNeuanlage(ohneSaisons));
            Assert.Empty(service.ErmittleAktuelleListeFuer(ohneSaisons, 1));
            Datenbank.Sql(ohneSaisons, "INSERT INTO dbo.sais (sais_mandant, sais_key_saison, sais_saison, sais_aktiv, sais_bez) VALUES (32, 1, 1, 1, 'S1')");
            // With a single active season the current-and-previous list holds just that season.
            Assert.Equal(new short[] { 1 }, schluessel(service.ErmittleAktuelleUndVorSaison(ohneSaisons)));
        }

        [Fact]
        public void Warengruppen()
        {
            var parameter = _Datenbank.Fuer(33);
            // Saving "123" with hierarchy also creates "1" and "12", all with the same text.
            // Saving "124" with a null text uses "124" as both text and short text.
            Assert.False(new WgruImplementation().SpeichereWarengruppeMitHierarchie(parameter, "123", "Herrenschuhe Business").HatFehler());
            Assert.False(new WgruImplementation().SpeichereWarengruppeMitHierarchie(parameter, "124", null).HatFehler());
            Assert.Equal(StaticsResourcen.Resourcen["Fehler_beim_Speichern_der_Warengruppe_mit_Hierarchie_Die_Warengruppe_darf_nicht_null_sein"],
                         new WgruImplementation().SpeichereWarengruppeMitHierarchie(parameter, null, "x").Fehlermeldungen.Single().Fehlermeldung);
            // "45 " is rejected by the minimum-length rule of 3 despite having three characters.
            Assert.Equal(StaticsResourcen.Resourcen["Fehler_beim_Speichern_der_Warengruppe_mit_Hierarchie_Die_Warengruppe_muss_eine_Mindestlänge_von_3_haben"],
                         new WgruImplementation().SpeichereWarengruppeMitHierarchie(parameter, "45 ", "x").Fehlermeldungen.Single().Fehlermeldung);

            var gruppen = new WgruImplementation().HoleAlle(parameter).OrderBy(x => x.wgru_warengrp).Select(x => $"{x.wgru_warengrp}:{x.wgru_bez}:{x.wgru_kurz}");
            // The short text is the first 15 characters of the text, so "Herrenschuhe Business"
            // becomes "Herrenschuhe Bu".
            Assert.Equal(new[] { "1:Herrenschuhe Business:Herrenschuhe Bu", "12:Herrenschuhe Business:Herrenschuhe Bu", "123:Herrenschuhe Business:Herrenschuhe Bu", "124:124:124" }, gruppen);
            var service = new WgruImplementation();
            Assert.Equal("1", service.HoleAlleEinstellig(parameter).Single().wgru_warengrp);
            Assert.Equal("12", service.HoleAlleZweistellig(parameter).Single().wgru_warengrp);
            // The three-digit groups are 123 and 124.
            Assert.Equal(2, service.HoleAlleDreistellig(parameter).Count);
            Assert.Equal("1", service.HoleAlleEinstellig(parameter).Single().wgru_warengrp);
            Assert.True(new WgruImplementation().WarengruppeExistiert(parameter, "12"));
            Assert.False(new WgruImplementation().WarengruppeExistiert(parameter, "13"));
            Assert.Empty(new WgruImplementation().HoleAlle(_Datenbank.Fuer(34)));
        }

        [Fact]
        public void Warengruppenhierarchie()
        {
            var parameter = _Datenbank.Fuer(35);
            var service = new WgruImplementation();
            service.SpeichereWarengruppeMitHierarchie(parameter, "123", "Schuhe");
            Assert.False(service.PruefeWarengruppenhierarchie(parameter).HatFehler());

            // A plain Speichere creates "456" without parent groups. The check then reports
            // exactly one error, naming the missing "4".
            service.Speichere(parameter, new Wgru { wgru_warengrp = "456", Status = ElementStatus.Neu });
            Assert.Equal("Warengruppe 456: die übergeordnete Warengruppe 4 gibt es nicht.", service.PruefeWarengruppenhierarchie(parameter).Fehlermeldungen.Single().Fehlermeldung);
        }

        [Fact]
        public void Warengruppenexport()
        {
            var parameter = _Datenbank.Fuer(36);
            var service = new WgruImplementation();
            // Before option 5002 is set, the export fails with the generic VorgangFehlgeschlagen
            // text.
            Assert.Equal(StaticsResourcen.Resourcen["VorgangFehlgeschlagen"], service.WarengruppenExportieren(parameter).Fehler.Fehlermeldungen.Single().Fehlermeldung);

            // A unique temp folder is used so parallel runs do not collide, and it is deleted at
            // the end of the test.
            var transfer = Path.Combine(Path.GetTempPath(), "ipos-transfer-" + Guid.NewGuid().ToString("N"));
            new OptiImplementation().Speichere(parameter, new Opti { opti_option = 5002, opti_wert = transfer, Status = ElementStatus.Neu });
            service.SpeichereWarengruppeMitHierarchie(parameter, "123", "Schuhe; Stiefel");
            var ergebnis = service.WarengruppenExportieren(parameter);

            Assert.True(ergebnis.Erfolgreich);
            // The export writes to Warengruppen/Warengruppen.csv under the folder from option 5002
            // and returns that path as Wert.
            Assert.Equal(Path.Combine(transfer, "Warengruppen", "Warengruppen.csv"), ergebnis.Wert);
            var zeilen = File.ReadAllLines(ergebnis.Wert);
            Assert.Equal("wgru_mandant;wgru_warengrp;wgru_bez;wgru_kurz", zeilen[0]);
            // The file is semicolon-separated, so the text "Schuhe; Stiefel" must be quoted. Rows
            // come in unknown order and are sorted before comparing.
            Assert.Equal(new[] { "1", "12", "123" }.Select(x => $"36;{x};\"Schuhe; Stiefel\";\"Schuhe; Stiefel\""), zeilen.Skip(1).OrderBy(x => x));
            Directory.Delete(transfer, true);
        }

        [Fact]
        public void Laender()
        {
            var parameter = _Datenbank.Fuer(37);
            var service = new LandImplementation();
            // SpeichereListe fails while no Mans record exists for the mandant.
            Assert.Equal("Es konnten keine Mandanteninformationen ermittelt werden.", service.SpeichereListe(parameter, new List<Land> { _Land("DEU", "DE") }).Fehlermeldungen.Single().Fehlermeldung);

            new MansImplementation().Speichere(parameter, new Mans { mans_land = "DEU", mans_spr = "D", Status = ElementStatus.Neu });
            foreach (var land in new[] { _Land("CH", "CH"), _Land("D", "DE"), _Land("DEU", "DE"), _Land("SUI", "CH"), _Land("AUT", "AT") })
            {
                Assert.False(service.SpeichereListe(parameter, new List<Land> { land }).HatFehler());
            }
            // Country numbers are assigned 1 to 5 in save order. Only DEU, which matches
            // mans_land, gets land_typ 1.
            Assert.Equal(new[] { "CH:1:0", "D:2:0", "DEU:3:1", "SUI:4:0", "AUT:5:0" }, service.HoleAlle(parameter).OrderBy(x => x.land_landnr).Select(x => $"{x.land_land}:{x.land_landnr}:{x.land_typ}"));

            Assert.True(service.IstLandVorhanden(parameter, "AUT"));
            Assert.False(service.IstLandVorhanden(parameter, "FRA"));
            Assert.False(service.IstLandVorhanden(parameter, string.Empty));
            // DE matches both D and DEU, and the test expects DEU. CH matches both CH and SUI, and
            // the test expects CH.
            Assert.Equal("AUT", service.ErmittelDbLandAusIsoLand(parameter, "AT").land_land);
            Assert.Equal("DEU", service.ErmittelDbLandAusIsoLand(parameter, "DE").land_land);
            Assert.Equal("CH", service.ErmittelDbLandAusIsoLand(parameter, "CH").land_land);
            var mandantenland = service.ErmittelDbLandAusIsoLand(parameter, "FR");
            // An ISO code with no country, such as FR, falls back to the mandant's country DEU,
            // with the language D taken from mans_spr.
            Assert.Equal("DEU:D", mandantenland.land_land + ":" + mandantenland.land_spr);

            // AUT is used by an address under 37 and cannot be deleted. SUI is used only under 38,
            // so deleting it under 37 succeeds.
            Datenbank.Sql(parameter, "INSERT INTO dbo.adre (adre_mandant, adre_land) VALUES (37, 'AUT'), (38, 'SUI')");
            Assert.Equal(StaticsResourcen.Resourcen["DiesesLandWirdVerwendetkannNichtGeloeschtWerden"], service.Loesche(parameter, _Land("AUT", "AT")).Fehlermeldungen.Single().Fehlermeldung);
            Assert.False(service.Loesche(parameter, _Land("SUI", "CH")).HatFehler());
            Assert.Equal(new[] { "AUT", "CH", "D", "DEU" }, service.HoleAlle(parameter).Select(x => x.land_land).OrderBy(x => x));
        }

        [Fact]
        public void Mehrwertsteuer()
        {
            var parameter = _Datenbank.Fuer(38);
            var service = new MwstImplementation();
            new MansImplementation().Speichere(parameter, new Mans { mans_land = "DEU", Status = ElementStatus.Neu });
            // Tax code 1 gets type 1 and code 2 gets type 2. Rates are then stored for DEU and AUT
            // with both codes.
            new MwkzImplementation().SpeichereListe(parameter, new List<Mwkz> { new Mwkz { mwkz_key_mwkz = 1, mwkz_typ = 1, Status = ElementStatus.Neu }, new Mwkz { mwkz_key_mwkz = 2, mwkz_typ = 2, Status = ElementStatus.Neu } });
            service.SpeichereListe(parameter, new[] { "DEU:1", "DEU:2", "AUT:1", "AUT:2" }.Select(x => new Mwst { mwst_land = x.Split(':')[0], mwst_key_mwkz = short.Parse(x.Split(':')[1]), Status = ElementStatus.Neu }).ToList());
            Func<Mwst, string> text = x => x == null ? null : x.mwst_land + ":" + x.mwst_key_mwkz;

            Assert.Equal("AUT:2", text(service.HoleFuerLandUndKey(parameter, "AUT", 2)));
            Assert.Null(service.HoleFuerLandUndKey(parameter, "FRA", 1));
            // Type 2 resolves to tax code 2 in the mandant's country DEU. Type 3 has no tax code,
            // so null is expected.
            Assert.Equal("DEU:2", text(service.HoleFuerMandantUndMwkzTyp(parameter, 2)));
            Assert.Null(service.HoleFuerMandantUndMwkzTyp(parameter, 3));
            // HoleFuerMandant returns all four rates, AUT included.
            Assert.Equal(4, service.HoleFuerMandant(parameter).Count);
            Assert.Equal(new[] { "DEU:1", "DEU:2" }, service.HoleMwstFuerLand(parameter, "DEU").Select(text).OrderBy(x => x));
            Assert.Empty(service.HoleMwstFuerLand(parameter, "FRA"));
            Assert.Empty(service.HoleFuerMandant(_Datenbank.Fuer(39)));
        }

        [Fact]
        public void Filialen_der_Lieferanten()
        {
            var parameter = _Datenbank.Fuer(40);
            Datenbank.Sql(parameter, "INSERT INTO dbo.lfkn (lfkn_mandant, lfkn_key_lief, lfkn_key_fili) VALUES (40, 5, 1), (40, 5, 2), (40, 6, 0), (40, 6, 3), (41, 5, 4)");
            // For supplier 5 the rows 5:1 and 5:2 are expected, plus the branch-0 row of supplier
            // 6. The rows 6:3 and the one under 41 are excluded.
            Assert.Equal(new[] { "5:1", "5:2", "6:0" }, new LfknImplementation().HoleFilialenFuerLieferant(parameter, 5).Select(x => x.lfkn_key_lief + ":" + x.lfkn_key_fili).OrderBy(x => x));

            var ohneTabelle = _Datenbank.Fuer(40);
            // With DbName changed, the DROP and the following query run under that name. A missing
            // table then yields null and a logged error instead of an exception.
            ohneTabelle.DbName += "_ohne_lfkn";
            Datenbank.Sql(ohneTabelle, "DROP TABLE dbo.lfkn");
            Assert.Null(new LfknImplementation().HoleFilialenFuerLieferant(ohneTabelle, 5));
            Assert.Contains("no such table: lfkn", Datenbank.Log());
        }

        [Fact]
        public void Treuepunkte()
        {
            var parameter = _Datenbank.Fuer(42);
            var service = new LkorImplementation();
            Datenbank.Sql(parameter, "INSERT INTO dbo.lkor (lkor_mandant, lkor_key_kund, lkor_punkte, lkor_buchart, lkor_budat) VALUES (42, 100, 10, 1, '2026-01-05'), (42, 100, 5.5, 1, '2026-02-05'), (42, 200, 3, 1, '2026-02-05')");

            var stand = service.HoleTreuepunkteFuer(parameter, 100);
            // Customer 100 has 10 + 5.5 = 15.5 points. Both lkor_punkte and BestehendePunkte must
            // show that sum.
            Assert.Equal(new[] { 15.5m, 15.5m }, new[] { stand.lkor_punkte, stand.BestehendePunkte });
            Assert.False(service.ErstelleNeuenTreuepunkteFuer(parameter, 100, stand).HatFehler());
            stand.Status = ElementStatus.Geaendert;
            Assert.False(service.ErstelleNeuenTreuepunkteFuer(parameter, 100, stand).HatFehler());
            // Saving unchanged points adds no booking, first without and then with status
            // Geaendert, so the count stays at the 3 seeded rows.
            Assert.Equal(3, service.HoleAlle(parameter).Count);

            stand.lkor_punkte = 20;
            // Status is still Geaendert from before. Raising the points to 20 books the difference
            // 20 − 15.5 = +4.5 with buchart 1.
            Assert.False(service.ErstelleNeuenTreuepunkteFuer(parameter, 100, stand).HatFehler());
            stand = service.HoleTreuepunkteFuer(parameter, 100);
            stand.lkor_punkte = 12;
            stand.Status = ElementStatus.Geaendert;
            Assert.False(service.ErstelleNeuenTreuepunkteFuer(parameter, 100, stand).HatFehler());
            var buchungen = service.HoleAlle(parameter).Where(x => x.lkor_budat.Date == DateTime.Today).OrderBy(x => x.lkor_buchart).Select(x => FormattableString.Invariant($"{x.lkor_key_kund}:{x.lkor_punkte}:{x.lkor_buchart}:{x.lkor_editor}"));
            // Lowering the reloaded 20 to 12 books −8 with buchart 2. Both bookings carry editor 7
            // and today's date.
            Assert.Equal(new[] { "100:4.5:1:7", "100:-8:2:7" }, buchungen);
            Assert.Equal(12m, service.HoleTreuepunkteFuer(parameter, 100).BestehendePunkte);

            stand.lkor_punkte = -1;
            Assert.Equal(StaticsResourcen.Resourcen["DieTreuepunkteDuerfenNichtKleinerAls0Sein"], service.ErstelleNeuenTreuepunkteFuer(parameter, 100, stand).Fehlermeldungen.Single().Fehlermeldung);
            // A negative value is rejected and adds no booking, so the count stays 5. An unknown
            // customer reads as 0 points.
            Assert.Equal(5, service.HoleAlle(parameter).Count);
            Assert.Equal(0m, service.HoleTreuepunkteFuer(parameter, 300).lkor_punkte);
        }

        [Fact]
        public void Buchungstexte_und_Praemien()
        {
            var parameter = _Datenbank.Fuer(43);
            Datenbank.Sql(parameter, "INSERT INTO dbo.bute (bute_mandant, bute_bute) VALUES (43, 'B1'), (44, 'B2')");
            Datenbank.Sql(parameter, "INSERT INTO dbo.prae (prae_mandant, prae_praemie) VALUES (43, 'P1')");

            Assert.Equal("B1", new ButeImplementation().HoleFuer(parameter, "B1").bute_bute);
            // B2 exists only under 44, so it is not found under 43.
            Assert.Null(new ButeImplementation().HoleFuer(parameter, "B2"));
            var praemien = new PraeImplementation();
            // P1 exists; both P2 and a blank name are expected to be absent.
            Assert.Equal(new[] { true, false, false }, new[] { "P1", "P2", " " }.Select(x => praemien.IstPraemieVorhanden(parameter, x)));
            // The test expects true for an arbitrary text on an empty mandant.
            Assert.True(new EtgrImplementation().PeuefeObBezeichnungVorhanden(parameter, "beliebig"));
        }

        [Fact]
        public void Zahlungsarten()
        {
            var parameter = _Datenbank.Fuer(44);
            Datenbank.Sql(parameter, "INSERT INTO dbo.zaar (zaar_mandant, zaar_zahlungsart, zaar_bez) VALUES (44, 1, 'Bar'), (44, 3, 'Karte')");
            var service = new ZaarImplementation();

            var scheck = service.ErstelleNeuesElement(parameter, "Scheck", false);
            // With 1 and 3 taken, a new payment type gets the free number 2, is active, has editor
            // 7 and status Neu.
            Assert.Equal(new object[] { (byte)2, true, (byte)0, (short)0, (short)7, ElementStatus.Neu }, new object[] { scheck.zaar_zahlungsart, scheck.zaar_aktiv, scheck.zaar_beleg, scheck.zaar_reihenfolge, scheck.zaar_editor, scheck.Status });
            // Passing false creates the element without storing it, so the lookup by name still
            // finds nothing.
            Assert.Null(service.LadeZahlungsartAnhandBezeichnung(parameter, "Scheck"));
            // An existing name returns its stored number, 3 for Karte, instead of creating a new
            // one.
            Assert.Equal(3, service.ErstelleNeuesElement(parameter, "Karte", true).zaar_zahlungsart);
            Assert.Equal(2, service.ErstelleNeuesElement(parameter, "Scheck", true).zaar_zahlungsart);
            Assert.Equal("Scheck", service.LadeZahlungsart(parameter, 2).zaar_bez);
            Assert.Equal(2, service.LadeZahlungsartAnhandBezeichnung(parameter, "Scheck").zaar_zahlungsart);
            // Once 1, 2 and 3 are taken, Gutschein gets 4. It is not stored, so three rows remain.
            Assert.Equal(4, service.ErstelleNeuesElement(parameter, "Gutschein", false).zaar_zahlungsart);
            Assert.Equal(3, service.HoleAlle(parameter).Count);
        }

        [Fact]
        public void Versandarten()
        {
            var parameter = _Datenbank.Fuer(45);
            var service = new RevaImplementation();

            var post = service.ErstelleNeuesElement(parameter, "Post", MwstTyp.Ermaessigt, 4.9m, true);
            // MwstTyp.Ermaessigt is expected to map to tax code 2, and the first shipping type
            // gets key "1".
            Assert.Equal(new object[] { "1", "Post", 4.9m, (short)2 }, new object[] { post.reva_reva, post.reva_bez, post.reva_revk, post.reva_key_mwkz });
            var gelesen = service.LadeVersandart(parameter, "1");
            Assert.Equal(new object[] { "Post", 4.9m, (short)2 }, new object[] { gelesen.reva_bez, gelesen.reva_revk, gelesen.reva_key_mwkz });
            Assert.Equal("1", service.LadeVersandartAnhandBezeichnung(parameter, "Post").reva_reva);
            // "Bote" gets key "2" but is not stored, because false is passed.
            Assert.Equal("2", service.ErstelleNeuesElement(parameter, "Bote", MwstTyp.Voll, 0m, false).reva_reva);
            Assert.Null(service.LadeVersandart(parameter, "2"));

            // The unique index on mandant and text makes a second "Post" fail. The method then
            // returns null, logs the error and leaves one row.
            Datenbank.Sql(parameter, "CREATE UNIQUE INDEX reva_bez_einmal ON reva (reva_mandant, reva_bez)");
            Assert.Null(service.ErstelleNeuesElement(parameter, "Post", MwstTyp.Voll, 0m, true));
            Assert.Contains("Fehler in RevaImplementation - _SpeichereNeuesElement", Datenbank.Log());
            Assert.Single(service.HoleAlle(parameter));
        }

        [Fact]
        public void Rabattlisten()
        {
            var parameter = _Datenbank.Fuer(46);
            var service = new RabfImplementation();
            // Parses space-separated "typ:rabk:aaus" triples into Rabf entities that all have
            // status Geaendert.
            Func<string, List<Rabf>> liste = text => text.Split(' ').Select(x => x.Split(':').Select(int.Parse).ToArray())
                .Select(x => new Rabf { rabf_typ = (byte)x[0], rabf_key_rabk = x[1], rabf_key_aaus = x[2], Status = ElementStatus.Geaendert }).ToList();
            Func<string> bestand = () => string.Join(" ", service.HoleAlle(parameter).Select(x => $"{x.rabf_typ}:{x.rabf_key_rabk}:{x.rabf_key_aaus}").OrderBy(x => x));
            Datenbank.Sql(parameter, "INSERT INTO dbo.rabf (rabf_mandant, rabf_typ, rabf_key_rabk, rabf_key_aaus) VALUES (46, 1, 5, 1), (46, 1, 5, 2), (46, 2, 5, 1)");

            var ersetzt = liste("1:5:1 1:5:3");
            Assert.False(service.SpeichereListeInTransaktion(parameter, ersetzt).HatFehler());
            Assert.All(ersetzt, x => Assert.Equal(ElementStatus.Neu, x.Status));
            // Existing rows stay and only 1:5:3 is added. All passed entities are expected to end
            // with status Neu.
            Assert.Equal("1:5:1 1:5:2 1:5:3 2:5:1", bestand());
            Assert.False(service.SpeichereListeInTransaktion(parameter, new List<Rabf>()).HatFehler());
            // Entries with different rabk keys, here 5 and 6, throw before anything changes.
            Assert.Equal("Die Rabattliste enthaelt mehrere unterschiedliche Schluessel fuer den Rabattkopf.", Assert.Throws<InvalidDataException>(() => service.SpeichereListeInTransaktion(parameter, liste("2:5:1 1:6:4"))).Message);
            Assert.Equal("1:5:1 1:5:2 1:5:3 2:5:1", bestand());

            Assert.True(service.SpeichereListeInTransaktion(parameter, liste("1:5:1 1:5:4 1:5:2")).HatFehler());
            // The failing save inside a transaction leaves the stock unchanged, so 1:5:4 is not
            // kept.
            Assert.Equal("1:5:1 1:5:2 1:5:3 2:5:1", bestand());
            Assert.True(service.SpeichereListeOhneTransaktion(parameter, liste("2:5:1 2:5:4 1:5:2")).HatFehler());
            // The same kind of failure without a transaction keeps the row written before it, here
            // 2:5:4.
            Assert.Equal("1:5:1 1:5:2 1:5:3 2:5:1 2:5:4", bestand());
        }

        [Fact]
        public void Bankdaten()
        {
            var parameter = _Datenbank.Fuer(47);
            var service = new BankImplementation();
            Func<int, Bank> neu = nummer => new Bank { bank_nummer = nummer, Status = ElementStatus.Neu };

            // An owner without banks starts at number 1. After saving, the next number is the
            // highest plus one: 3 for owner 5 and 2 for owner 6.
            Assert.Equal(1, service.HoleNaechsteBankNummer(parameter, 5));
            Assert.False(service.SpeichereBanken(parameter, new ObservableCollection<Bank> { neu(1), neu(2) }, 5).HatFehler());
            Assert.False(service.SpeichereBanken(parameter, new ObservableCollection<Bank> { neu(1) }, 6).HatFehler());
            Assert.Equal(new[] { 1, 2 }, service.HoleBankdatenFuer(parameter, 5).Select(x => x.bank_nummer).OrderBy(x => x));
            Assert.Equal(new[] { 3, 2 }, new[] { service.HoleNaechsteBankNummer(parameter, 5), service.HoleNaechsteBankNummer(parameter, 6) });

            var geaendert = service.HoleBankdatenFuer(parameter, 6).Single();
            geaendert.bank_typ = 2;
            geaendert.Status = ElementStatus.Geaendert;
            // A changed bank saved with owner 9 stays under owner 6 with its new type, and owner 9
            // receives no banks.
            Assert.False(service.SpeichereBanken(parameter, new ObservableCollection<Bank> { geaendert }, 9).HatFehler());
            Assert.Equal(2, service.HoleBankdatenFuer(parameter, 6).Single().bank_typ);
            Assert.Empty(service.HoleBankdatenFuer(parameter, 9));
        }

        /// <summary>
        /// Builds a new, unsaved country entity from its code and ISO code.
        /// </summary>
        private static Land _Land(string land, string iso)
        {
            return new Land { land_land = land, land_iso = iso, Status = ElementStatus.Neu };
        }
    }
}
