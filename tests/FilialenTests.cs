/*
 * Exercises the branch, distribution, till and supplier services against the shared test database
 * fixture. Each test works under its own client number from Fuer, so its rows never meet those of
 * another test. Rows are seeded in one of two ways: through the services' save methods, or
 * directly with SQL through Datenbank.Sql and the _LegeFilialenAn helper. The assertions then pin
 * down what the read, search and check methods return, including how rows with a deletion date are
 * counted or skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Filialen und wer sie sehen darf, Verteilungen (auch manuelle), Kassen und Lieferanten. Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class FilialenTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// xUnit creates one Datenbank per test class and hands the same instance to every test of
        /// this class through the constructor.
        /// </summary>
        private readonly Datenbank _Datenbank;

        public FilialenTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        /// <summary>
        /// Builds a single multi-row INSERT. Each string in werte is the raw SQL tuple for key,
        /// number, short name, name, GLN, the parent's fili_fili and deletion date, and the current
        /// client number is prepended to each. Values are pasted as SQL text, so strings must carry
        /// their own quotes and NULL stays unquoted.
        /// </summary>
        private static void _LegeFilialenAn(ServerParameter parameter, params string[] werte)
        {
            Datenbank.Sql(parameter, "INSERT INTO dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz, fili_bez, fili_iln, fili_fili_ueber, fili_deldat) VALUES " +
                                     string.Join(", ", werte.Select(x => $"({parameter.Mandant}, {x})")));
        }

        [Fact]
        public void Filialen()
        {
            // Key 1 is saved through the service with number 10. Keys 2 (number 3) and 3 (number
            // 12, with a deletion date) are inserted directly, so the later checks show how
            // deleted rows count.
            var parameter = _Datenbank.Fuer(71);
            var service = new FiliImplementation();
            var nord = new Fili { fili_key_fili = 1, fili_fili = 10, fili_kurz = "Nord", fili_iln = "4000000000001", Status = ElementStatus.Neu };
            Assert.False(service.Speichere(parameter, nord).HatFehler());
            _LegeFilialenAn(parameter, "2, 3, 'Süd', 'Filiale Süd', '', NULL, NULL", "3, 12, 'Alt', 'Alt', '4000000000002', NULL, '2026-01-02'");

            var gelesen = service.HoleFuerKeyFili(parameter, 1);
            // No fili_bez was set, yet it reads back as an empty string. Saving also stamps editor
            // 7 and an edit date; the same 7 appears as robe_userid and lief_deleditor in other
            // tests.
            Assert.Equal(string.Empty, gelesen.fili_bez);
            Assert.Equal(7, gelesen.fili_editor);
            Assert.NotNull(gelesen.fili_editdat);
            // An empty short name finds nothing, and "nord" finds "Nord", so the short-name match
            // ignores case.
            Assert.Empty(service.HoleFuerFiliKurz(parameter, string.Empty));
            Assert.Equal(1, service.HoleFuerFiliKurz(parameter, "nord").Single().fili_key_fili);
            // The deleted key 3 is left out, and Süd (number 3) comes before Nord (number 10),
            // following fili_fili rather than the short names. The maximum number, however, is 12,
            // taken from the deleted row.
            Assert.Equal(new[] { 2, 1 }, service.HoleSortierteKurzlisteDerFilialen(parameter).Select(x => x.fili_key_fili));
            Assert.Equal(12m, service.ErmittleMaxFilialnummer(parameter));

            // 0 is reported as present, while the deleted key 3 is not.
            Assert.True(service.IstFiliVorhanden(parameter, 0));
            Assert.True(service.IstFiliVorhanden(parameter, 2));
            Assert.False(service.IstFiliVorhanden(parameter, 3));
            // The last argument is the key to leave out: Nord's GLN is found when checking for key
            // 2 but not for key 1 itself. A blank GLN is not found.
            Assert.True(service.IstGlnVorhanden(parameter, "4000000000001", 2));
            Assert.False(service.IstGlnVorhanden(parameter, "4000000000001", 1));
            Assert.False(service.IstGlnVorhanden(parameter, " ", 1));
            // Number 12 counts as used although its row is deleted. Number 10 is free for key 1,
            // which owns it.
            Assert.True(service.WirdDieFilialNummerBereitsVerwendet(parameter, 12, 1));
            Assert.False(service.WirdDieFilialNummerBereitsVerwendet(parameter, 10, 1));
        }

        [Fact]
        public void Filialen_nach_Berechtigung_des_Benutzers()
        {
            // Group 1 has no blanket right and one sybe row of art 0 for branch '1'. Group 2 has
            // bero_darf_alles set. Neither group is linked to a user yet.
            var parameter = _Datenbank.Fuer(72);
            var service = new FiliImplementation();
            _LegeFilialenAn(parameter, "1, 1, 'Eins', 'Eins', '', NULL, NULL", "2, 2, 'Zwei', 'Zwei', '', NULL, NULL", "3, 3, 'Drei', 'Drei', '', NULL, NULL");
            Datenbank.Sql(parameter, "INSERT INTO dbo.bero (bero_mandant, bero_key_bero, bero_bez, bero_darf_alles) VALUES (72, 1, 'Kasse', 0), (72, 2, 'Chef', 1)");
            Datenbank.Sql(parameter, "INSERT INTO dbo.sybe (sybe_mandant, sybe_key_bero, sybe_key_berechtigung, sybe_art) VALUES (72, 1, '1', 0)");
            Func<int[]> filialen = () => service.HoleAlleFuerBerechtigung(parameter).Select(x => x.fili_key_fili).OrderBy(x => x).ToArray();

            // With no group linked to user 7, the list is empty.
            Assert.Empty(filialen());
            Datenbank.Sql(parameter, "INSERT INTO dbo.robe (robe_mandant, robe_key_bero, robe_userid) VALUES (72, 1, 7)");
            // Still empty after linking group 1, because its only sybe row has art 0. The art 1
            // rows added next make branches 2 and 3 visible.
            Assert.Empty(filialen());
            Datenbank.Sql(parameter, "INSERT INTO dbo.sybe (sybe_mandant, sybe_key_bero, sybe_key_berechtigung, sybe_art) VALUES (72, 1, '2', 1), (72, 1, '3', 1)");
            Assert.Equal(new[] { 2, 3 }, filialen());
            // Linking group 2, which has bero_darf_alles set, opens all three branches.
            Datenbank.Sql(parameter, "INSERT INTO dbo.robe (robe_mandant, robe_key_bero, robe_userid) VALUES (72, 2, 7)");
            Assert.Equal(new[] { 1, 2, 3 }, filialen());
        }

        [Fact]
        public void Filialen_der_Dachfilialen_in_der_temporaeren_Tabelle_des_Aufrufers()
        {
            // Dach (number 90) is the parent of A (7), B (4) and the deleted C (5). D (6) has no
            // parent.
            var parameter = _Datenbank.Fuer(73);
            _LegeFilialenAn(parameter, "1, 90, 'Dach', 'Dach', '', NULL, NULL", "2, 7, 'A', 'A', '', 90, NULL", "3, 4, 'B', 'B', '', 90, NULL",
                "4, 5, 'C', 'C', '', 90, '2026-01-02'", "5, 6, 'D', 'D', '', NULL, NULL");
            // A local temporary table exists only on the connection that created it. The service
            // is therefore bound to the same DbZugriff with InitialisiereImplementation before it
            // is asked to use #filialen.
            using (var zugriff = new DbZugriff())
            {
                zugriff.ErzeugeBefehl(parameter, "CREATE TABLE #filialen (nummer decimal(5, 0))").ExecuteNonQuery();
                var service = new FiliImplementation();
                service.InitialisiereImplementation(zugriff);

                // Only the non-deleted children of the parent come back, as numbers in ascending
                // order, and the caller's table then holds two rows.
                Assert.Equal(new[] { 4m, 7m }, service.ErmittelFiliFiliUeber(parameter, "#filialen"));
                Assert.Equal(2, Convert.ToInt32(zugriff.ErzeugeBefehl(parameter, "SELECT COUNT(*) FROM #filialen").ExecuteScalar()));
                // A table that doesn't exist yields an empty result instead of an exception. The
                // error goes to the fixture's log, which is checked after the connection is
                // disposed.
                Assert.Empty(service.ErmittelFiliFiliUeber(parameter, "#fehlt"));
            }
            Assert.Contains("fehlt", Datenbank.Log());
        }

        [Fact]
        public void Verteilungen()
        {
            // On an empty table the next number is "1". After saving number 4, the new key is "1"
            // and the next number is "5", one above the highest vert_vert.
            var parameter = _Datenbank.Fuer(74);
            var service = new VertImplementation();
            Assert.Equal("1", service.HoleNeueVerteilungsnummer(parameter).EingefuegterSchluessel);

            var gespeichert = service.Speichere(parameter, new Vert { vert_vert = 4, vert_bez = "Standard", Status = ElementStatus.NeuAngelegt });
            Assert.False(gespeichert.HatFehler());
            Assert.Equal("1", gespeichert.EingefuegterSchluessel);
            Assert.Equal("5", service.HoleNeueVerteilungsnummer(parameter).EingefuegterSchluessel);
            // Both the taken number 4 and 0 are rejected with the same KennzeichenVergeben
            // message.
            foreach (var nummer in new[] { 4, 0 })
            {
                var doppelt = service.Speichere(parameter, new Vert { vert_vert = nummer, vert_bez = "Doppelt", Status = ElementStatus.NeuAngelegt });
                Assert.Equal(StaticsResourcen.Resourcen["KennzeichenVergeben"], doppelt.Fehlermeldungen.Single().Fehlermeldung);
            }

            // A manual row (vert_manuelle_eingabe = 1) is inserted directly and must not appear
            // among the non-manual distributions.
            Datenbank.Sql(parameter, "INSERT INTO dbo.vert (vert_mandant, vert_key_vert, vert_vert, vert_bez, vert_manuelle_eingabe) VALUES (74, 9, 0, 'G:S:1', 1)");
            Assert.Equal("Standard", service.HolleAlleNichtManuelle(parameter).Single().vert_bez);
        }

        [Fact]
        public void Manuelle_Verteilung_aus_dem_Suchtext()
        {
            // Branch keys 11 to 15 carry numbers 1 to 5, so the expected keys below show how
            // numbers map to keys.
            var parameter = _Datenbank.Fuer(75);
            var service = new VertImplementation();
            _LegeFilialenAn(parameter, "11, 1, 'A', 'A', '', NULL, NULL", "12, 2, 'B', 'B', '', NULL, NULL", "13, 3, 'C', 'C', '', NULL, NULL",
                "14, 4, 'D', 'D', '', NULL, NULL", "15, 5, 'E', 'E', '', NULL, NULL");

            // The search text is stored upper-cased as the name, with vert_vert 0. vert_filialen
            // keeps the F: part "5,4" in the given order, while the saved vert_filialkeys "14,15"
            // are the keys for numbers 4 and 5 in ascending order.
            var ergebnis = service.HoleSuchergebnisFuer(parameter, "g:S:1,2g:M:3f:5,4", 10, default(GruppierungsebeneTyp));
            Assert.True(ergebnis.Erfolgreich);
            var verteilung = (VertSuche)ergebnis.Wert.Single();
            Assert.Equal("G:S:1,2G:M:3F:5,4", verteilung.vert_bez);
            Assert.Equal(0, verteilung.vert_vert);
            Assert.Equal("5,4", verteilung.vert_filialen);
            var gespeichert = service.HoleAlle(parameter).Single();
            Assert.Equal(verteilung.vert_key_vert, gespeichert.vert_key_vert);
            Assert.True(gespeichert.vert_manuelle_eingabe);
            Assert.Equal("14,15", gespeichert.vert_filialkeys);

            // Repeating the same text reuses the stored distribution rather than adding a second
            // row.
            var nochmal = (VertSuche)service.HoleSuchergebnisFuer(parameter, "g:S:1,2g:M:3f:5,4", 10, default(GruppierungsebeneTyp)).Wert.Single();
            Assert.Equal(verteilung.vert_key_vert, nochmal.vert_key_vert);
            Assert.Single(service.HoleAlle(parameter));

            // Numbers 7 (from the G: part) and 9 (from the F: part) have no branch, and both are
            // listed after the message.
            var unbekannt = service.HoleSuchergebnisFuer(parameter, "G:S:1,7F:9", 10, default(GruppierungsebeneTyp));
            Assert.False(unbekannt.Erfolgreich);
            Assert.Equal(StaticsResourcen.Resourcen["VerteilungNichtMoeglichUnbekannteFilialen"] + ": 7,9", unbekannt.Fehler.Fehlermeldungen.Single().Fehlermeldung);
            // Two F: parts, a zero number and a non-numeric entry each give the general
            // VerteilungNichtMoeglich message, and none of these failures adds a row.
            foreach (var text in new[] { "G:S:1F:2F:3", "G:S:0,1", "G:S:1,x" })
            {
                var fehler = service.HoleSuchergebnisFuer(parameter, text, 10, default(GruppierungsebeneTyp)).Fehler.Fehlermeldungen.Single();
                Assert.Equal(StaticsResourcen.Resourcen["VerteilungNichtMoeglich"], fehler.Fehlermeldung);
            }
            Assert.Single(service.HoleAlle(parameter));
        }

        [Fact]
        public void Suche_nach_Verteilungen()
        {
            // Row 3 is a manual distribution whose name contains 12.
            var parameter = _Datenbank.Fuer(76);
            Datenbank.Sql(parameter, "INSERT INTO dbo.vert (vert_mandant, vert_key_vert, vert_vert, vert_bez, vert_manuelle_eingabe) VALUES " +
                                     "(76, 1, 12, 'Standard', 0), (76, 2, 3, 'Sommer', 0), (76, 3, 0, 'G:S:12', 1)");
            var service = new VertImplementation();
            Func<string, int[]> suche = text => service.HoleSuchergebnisFuer(parameter, text, 10, default(GruppierungsebeneTyp)).Wert
                .Cast<VertSuche>().Select(x => x.vert_key_vert).OrderBy(x => x).ToArray();

            // A pattern with % matches names and leaves the manual row out. "12" finds row 1 by
            // its vert_vert, not row 3 by its name, and an unmatched text returns an empty list.
            Assert.Equal(new[] { 1, 2 }, suche("S%"));
            Assert.All(service.HoleSuchergebnisFuer(parameter, "S%", 10, default(GruppierungsebeneTyp)).Wert.Cast<VertSuche>(), x => Assert.False(x.vert_manuelle_eingabe));
            Assert.Equal(new[] { 1 }, suche("12"));
            Assert.Empty(suche("Winter"));
        }

        [Fact]
        public void Kassen()
        {
            // Creating a till through SpeichereKasse fails with the licensing message and stores
            // nothing. The tills below are therefore inserted directly, all inactive.
            var parameter = _Datenbank.Fuer(77);
            var service = new KassImplementation();
            var neu = service.SpeichereKasse(parameter, new Kass { kass_key_fili = 1, kass_kasse = 1, kass_bez = "Neu", Status = ElementStatus.Neu });
            Assert.False(neu.Erfolgreich);
            Assert.Equal(StaticsResourcen.Resourcen["Lizenzierungsfehler"], neu.Fehler.Fehlermeldungen.Single().Fehlermeldung);
            Assert.Empty(service.HoleAlle(parameter));
            Assert.False(service.ExistierenAktiveKassen(parameter));

            Datenbank.Sql(parameter, "INSERT INTO dbo.kass (kass_mandant, kass_key_fili, kass_kasse, kass_bez, kass_aktiv) VALUES " +
                                     "(77, 1, 1, 'Haupt', 0), (77, 1, 2, 'Neben', 0), (77, 2, 1, 'Filiale', 0)");
            Assert.False(service.ExistierenAktiveKassen(parameter));
            // An update (Geaendert) of an existing till is accepted. It activates till 2 of branch
            // 1, so the client and branch 1 report active tills but branch 2 does not.
            Assert.True(service.SpeichereKasse(parameter, new Kass { kass_key_fili = 1, kass_kasse = 2, kass_bez = "Nebenkasse", kass_aktiv = true, Status = ElementStatus.Geaendert }).Erfolgreich);
            Assert.True(service.ExistierenAktiveKassen(parameter));
            Assert.True(service.ExistierenAktiveKassenFuerFiliale(parameter, 1));
            Assert.False(service.ExistierenAktiveKassenFuerFiliale(parameter, 2));

            // The search text splits at "@@@": the part before it is a name pattern with * as
            // wildcard, and the part after it is the branch key. Either part may be empty, while a
            // text without "@@@" throws NotImplementedException.
            Func<string, string[]> suche = text => service.HoleSuchergebnisFuer(parameter, text, 10, default(GruppierungsebeneTyp)).Wert
                .Cast<KassSuche>().Select(x => x.kass_key_fili + "/" + x.kass_kasse + ":" + x.kass_bez).ToArray();
            Assert.Equal(new[] { "1/2:Nebenkasse" }, suche("Neben*@@@1"));
            Assert.Equal(new[] { "2/1:Filiale" }, suche("@@@2"));
            Assert.Throws<NotImplementedException>(() => suche("Haupt"));
        }

        [Fact]
        public void Lieferanten()
        {
            // Supplier 3 shares its GLN with supplier 2 and names supplier 1 as preferred.
            // Supplier 1 has only an order e-mail, supplier 2 an empty return e-mail, and supplier
            // 3 a return e-mail.
            var parameter = _Datenbank.Fuer(78);
            var service = new LiefImplementation();
            Assert.False(service.SpeichereListe(parameter, new List<Lief>
            {
                new Lief { lief_key_lief = 1, lief_lief = 100, lief_kurz = "Adidas", lief_iln = "4000000000010", lief_email_bestellung = "best@adidas.de", Status = ElementStatus.Neu },
                new Lief { lief_key_lief = 2, lief_lief = 200, lief_kurz = "Puma", lief_iln = "4000000000020", lief_email_retoure = string.Empty, Status = ElementStatus.Neu },
                new Lief { lief_key_lief = 3, lief_lief = 150, lief_kurz = "Nike", lief_iln = "4000000000020", lief_key_lief_bevorzugt = 1, lief_email_retoure = "ret@nike.de", Status = ElementStatus.Neu }
            }).HatFehler());

            // Flagging key 2 stamps user 7 and a deletion date but leaves the row readable by
            // filter. Flagging an unknown key returns a message whose Anzeigetext is
            // LieferantKonnteNichtGeloeschtWerden.
            Assert.False(service.SetzeLoeschKennzeichenBei(parameter, 2).HatFehler());
            var geloescht = service.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Lief>(Filtertyp.Und, Operator.Gleich, x => x.lief_key_lief, 2)).Single();
            Assert.Equal((short)7, geloescht.lief_deleditor);
            Assert.NotNull(geloescht.lief_deldat);
            var nichtGeloescht = service.SetzeLoeschKennzeichenBei(parameter, 99).Fehlermeldungen.Single();
            Assert.Equal(StaticsResourcen.Resourcen["LieferantKonnteNichtGeloeschtWerden"], nichtGeloescht.Anzeigetext);

            // The article-import list drops the flagged key 2, while the GLN list still returns
            // all three rows.
            Assert.Equal(new[] { 1, 3 }, service.HoleAlleFuerArtikelImport(parameter).Select(x => x.lief_key_lief).OrderBy(x => x));
            Assert.Equal(3, service.HoleFuerIlnListe(parameter, new[] { "4000000000010", "4000000000020" }).Count);
            // A GLN held by one supplier returns that supplier. The shared GLN gives
            // LieferantNichtEindeutig with the count 2, which includes the flagged row, and an
            // unknown GLN gives LieferantenNichtGefunden.
            Assert.Equal("Adidas", service.HoleEindeutigenLieferantFuerIln(parameter, "4000000000010").Wert.lief_kurz);
            Assert.Equal(string.Format(StaticsResourcen.Resourcen["LieferantNichtEindeutig"], "4000000000020", 2),
                service.HoleEindeutigenLieferantFuerIln(parameter, "4000000000020").Fehler.Fehlermeldungen.Single().Fehlermeldung);
            Assert.Equal(string.Format(StaticsResourcen.Resourcen["LieferantenNichtGefunden"], "4000000000099"),
                service.HoleEindeutigenLieferantFuerIln(parameter, "4000000000099").Fehler.Fehlermeldungen.Single().Fehlermeldung);
            // An unknown key yields an empty short name rather than null.
            Assert.Equal("Nike", service.LadeKurzbezeichnung(parameter, 3));
            Assert.Equal(string.Empty, service.LadeKurzbezeichnung(parameter, 99));
            // The maximum number 200 comes from the flagged row, yet 200 is not reported as
            // present. The presence check skips flagged suppliers, while the maximum does not.
            Assert.Equal(200m, service.ErmittleMaxLieferantennummer(parameter));
            Assert.False(service.IstLieferantennummerVorhanden(parameter, 200));
            Assert.True(service.IstLieferantennummerVorhanden(parameter, 100));
            // As with branches, the last argument is the key to skip. The shared GLN is found for
            // key 3 because key 2 holds it, and an empty GLN is not found.
            Assert.True(service.IstGlnVorhanden(parameter, "4000000000020", 3));
            Assert.False(service.IstGlnVorhanden(parameter, "4000000000010", 1));
            Assert.False(service.IstGlnVorhanden(parameter, string.Empty, 1));
            // Supplier 3 resolves to its preferred supplier 1. Supplier 1 has no preferred
            // supplier and yields null.
            Assert.Equal("Adidas", service.HoleBevorzugtenLieferanten(parameter, 3).lief_kurz);
            Assert.Null(service.HoleBevorzugtenLieferanten(parameter, 1));
            // false selects order e-mails and true selects return e-mails. Key 2, flagged and with
            // an empty return address, is returned in neither case.
            Assert.Equal("Adidas", service.HoleAlleLieferantenMitEmailadresse(parameter, new[] { "1", "2", "3" }, false).Single().lief_kurz);
            Assert.Equal("Nike", service.HoleAlleLieferantenMitEmailadresse(parameter, new[] { "1", "2", "3" }, true).Single().lief_kurz);
        }

        [Fact]
        public void Lieferantenauswahl()
        {
            // Row 3 carries a deletion date, and its number 151 would also fit "15*", so the
            // results below show that deleted suppliers are skipped.
            var parameter = _Datenbank.Fuer(79);
            Datenbank.Sql(parameter, "INSERT INTO dbo.lief (lief_mandant, lief_key_lief, lief_lief, lief_kurz, lief_bez, lief_deldat) VALUES " +
                                     "(79, 1, 100, 'Adi', 'Adidas AG', NULL), (79, 2, 150, 'Nike', 'Nike Inc', NULL), (79, 3, 151, 'Alt', 'Adler', '2026-01-02')");
            var service = new StLiefAuswahlImplementation();
            Func<string, int[]> suche = text => service.SucheLieferantenFuer(parameter, new StLiefSuche { Suchtext = text }).Select(x => x.lief_key_lief).OrderBy(x => x).ToArray();

            // * works as a wildcard at either end. "Ad*" finds short name Adi, "15*" finds number
            // 150, "*Inc" finds the name of key 2, and null lists all non-deleted suppliers.
            Assert.Equal(new[] { 1 }, suche("Ad*"));
            Assert.Equal(new[] { 2 }, suche("15*"));
            Assert.Equal(new[] { 2 }, suche("*Inc"));
            Assert.Equal(new[] { 1, 2 }, suche(null));
            // A null parameter object throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => service.SucheLieferantenFuer(null, new StLiefSuche()));
        }
    }
}
