/*
 * Checks voucher creation, searching, locking and CSV export through GutscheinImplementation and
 * GutscheinHistorieImplementation against the database of the shared Datenbank fixture. Each test
 * seeds rows through the service or with raw SQL via Datenbank.Sql, then compares results as the
 * sorted, comma-joined numbers built by Nummern, so the order of results never matters. Failing
 * calls are checked through Meldung, which also requires exactly one error message. Erzeugen is
 * internal so that HostTests can send the same creation parameters over the host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Gutscheine: erzeugen (auch für den Webshop), suchen, sperren und entsperren, die Historie der Kassen und
    /// der Export beider als CSV. Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class GutscheineTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// One fixture instance, created by xUnit through IClassFixture, is shared by every test of
        /// the class; tests get their tenant parameters from it with Fuer.
        /// </summary>
        private readonly Datenbank _Datenbank;

        public GutscheineTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        /// <summary>
        /// Fixes the created amount at 20 and the creation time at now; callers set KeyKund,
        /// KeyFili, GueltigVon and other fields on the result afterwards. With fuerVerkauf true the
        /// tests expect status AusgestellFuerVerkauf, otherwise Verkauft.
        /// </summary>
        internal static GutscheineErzeugenParameter Erzeugen(string vorsatz, int startnummer, int anzahl, bool fuerVerkauf = false)
        {
            return new GutscheineErzeugenParameter { Vorsatz = vorsatz, Startnummer = startnummer, Anzahl = anzahl, FuerVerkauf = fuerVerkauf, BetragErstellt = 20, ErstelltAm = DateTime.Now };
        }

        private static string Nummern(IEnumerable<Gutschein> gutscheine)
        {
            // Sorting is by string, which matches numeric order only because numbers of one run
            // share a width, e.g. GS08, GS09, GS10.
            return string.Join(",", gutscheine.Select(x => x.Nummer).OrderBy(x => x));
        }

        private static string Meldung(Ergebnis ergebnis)
        {
            // Single throws on zero or several messages, so every caller also pins that exactly
            // one error is reported.
            Assert.False(ergebnis.Erfolgreich);
            return ergebnis.Fehler.Fehlermeldungen.Single().Fehlermeldung;
        }

        [Fact]
        public void GutscheineErzeugen()
        {
            var parameter = _Datenbank.Fuer(171);
            var service = new GutscheinImplementation();
            var erzeugen = Erzeugen("GS", 8, 3);
            erzeugen.KeyKund = 42;
            // The last argument is false here and true in the web-shop test, which changes how
            // numbers are built.
            var erzeugt = service.ErzeugeGutscheine(parameter, erzeugen, false);
            Assert.True(erzeugt.Erfolgreich);
            // Start 8 with count 3 gives 8, 9 and 10; the widest number has two digits, so 8 and 9
            // are expected with a leading zero.
            Assert.Equal("GS08,GS09,GS10", Nummern(erzeugt.Wert));
            Assert.All(erzeugt.Wert, x =>
            {
                // Comparing two object arrays checks six fields in one assertion; VerkauftAn is
                // expected as the text form of KeyKund 42.
                Assert.Equal(new object[] { (byte)GutscheinStatus.Verkauft, DateTime.Today, 0, "42", (short)7, false }, new object[] { x.GutscheinStatus, x.GueltigVon, x.KeyFili, x.VerkauftAn, x.ErzeugtVon, x.NummerErweitert });
                Assert.NotNull(x.Verkauft);
            });
            Assert.Equal(3, erzeugt.Wert.Select(x => x.KeyGuts).Distinct().Count());

            // Numbers 10 and 11 are requested but GS10 already exists, so only GS11 is expected to
            // be created rather than the call failing.
            var teils = service.ErzeugeGutscheine(parameter, Erzeugen("GS", 10, 2, true), false);
            Assert.Equal("GS11", Nummern(teils.Wert));
            Assert.Equal((byte)GutscheinStatus.AusgestellFuerVerkauf, teils.Wert.Single().GutscheinStatus);
            // Start 9 with count 2 asks for GS09 and GS10, which both exist, so the whole call
            // fails.
            Assert.Equal(StaticsResourcen.Resourcen["Gutscheine_GutscheinnummernExistierenBereits"], Meldung(service.ErzeugeGutscheine(parameter, Erzeugen("GS", 9, 2), false)));
            Assert.Equal(StaticsResourcen.Resourcen["Gutscheine_AnzahlMussGroesserNullSein"], Meldung(service.ErzeugeGutscheine(parameter, Erzeugen("XY", 1, 0), false)));
            // Three from the first call plus one from the partial call; the two failed calls add
            // nothing.
            Assert.Equal(4, service.HoleAlle(parameter).Count);
        }

        [Fact]
        public void GutscheinnummernMitSuffixErzeugen()
        {
            var parameter = _Datenbank.Fuer(172);
            // The option row is inserted before the service is used, so the creation calls below
            // read it.
            Datenbank.Sql(parameter, $"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (172, {OptiBoolKeys.GutscheinenummernErweitern}, '1')");
            var service = new GutscheinImplementation();
            Assert.Matches("^[0-9a-fA-F]{5}$", service.ErzeugeGutscheinnummernSuffix());
            var erster = service.ErzeugeGutscheine(parameter, Erzeugen("GS", 1, 1), false).Wert.Single();
            // With the option on, a number is prefix, unpadded running number and five hex digits.
            Assert.Matches("^GS1[0-9a-fA-F]{5}$", erster.Nummer);
            Assert.True(erster.NummerErweitert);

            var weitere = service.ErzeugeGutscheine(parameter, Erzeugen("GS", 1, 3), false).Wert;
            // GS1 already exists with its random suffix and still counts as taken, so only 2 and 3
            // are created; only the first three characters are compared because the suffix is
            // random.
            Assert.Equal(new[] { "GS2", "GS3" }, weitere.Select(x => x.Nummer.Substring(0, 3)).OrderBy(x => x).ToArray());
            // GS2 is found as existing although a new suffix would differ, so the check ignores
            // the suffix.
            Assert.Equal(StaticsResourcen.Resourcen["Gutscheine_GutscheinnummernExistierenBereits"], Meldung(service.ErzeugeGutscheine(parameter, Erzeugen("GS", 2, 1), false)));
        }

        [Fact]
        public void GutscheineFuerDenWebshopErzeugen()
        {
            var parameter = _Datenbank.Fuer(173);
            Datenbank.Sql(parameter, $"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (173, {OptiIntegerKeys.GutscheinTageGueltigkeitWennVonDatumBekannt}, '30')");
            var service = new GutscheinImplementation();
            // Start number 0 and no extension option for this tenant: in web-shop mode numbering
            // still starts at 1 and a hex suffix is still added.
            var erzeugen = Erzeugen("WEB", 0, 2);
            erzeugen.GueltigVon = new DateTime(2026, 12, 1);
            var erzeugt = service.ErzeugeGutscheine(parameter, erzeugen, true).Wert;
            Assert.Equal(new[] { "WEB1", "WEB2" }, erzeugt.Select(x => x.Nummer.Substring(0, 4)).ToArray());
            Assert.All(erzeugt, x => Assert.Matches("^WEB[12][0-9a-fA-F]{5}$", x.Nummer));
            var gespeichert = service.HoleAlle(parameter);
            Assert.Equal(Nummern(erzeugt), Nummern(gespeichert));
            // GueltigBis is expected to be GueltigVon plus the 30 days from the option inserted
            // above.
            Assert.All(gespeichert, x => Assert.Equal(new DateTime(2026, 12, 31), x.GueltigBis));
            // Numbering continues after the highest existing number, 2, although the start number
            // is again 0.
            Assert.StartsWith("WEB3", service.ErzeugeGutscheine(parameter, Erzeugen("WEB", 0, 1), true).Wert.Single().Nummer);
            Assert.Equal(StaticsResourcen.Resourcen["Gutscheine_AnzahlMussGroesserNullSein"], Meldung(service.ErzeugeGutscheine(parameter, Erzeugen("WEB", 0, 0), true)));
        }

        [Fact]
        public void GutscheineSuchen()
        {
            var parameter = _Datenbank.Fuer(174);
            var service = new GutscheinImplementation();
            // The A vouchers are for sale, created at branch 1 on a fixed day at ten o'clock.
            var a = Erzeugen("A0", 1, 3, true);
            a.ErstelltAm = new DateTime(2026, 11, 1, 10, 0, 0);
            a.KeyFili = 1;
            service.ErzeugeGutscheine(parameter, a, false);
            // The B vouchers are sold to customer 42, type 6, amount 50, created yesterday at noon
            // at branch 3 and valid until tomorrow.
            var b = Erzeugen("B0", 1, 2);
            b.ErstelltAm = DateTime.Today.AddDays(-1).AddHours(12);
            b.KeyFili = 3;
            b.KeyGuta = 6;
            b.BetragErstellt = 50;
            b.KeyKund = 42;
            b.GueltigBis = DateTime.Today.AddDays(1);
            service.ErzeugeGutscheine(parameter, b, false);
            var gestern = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            // Moves the validity end of A02 and B02 to yesterday so they count as expired.
            Datenbank.Sql(parameter, $"UPDATE dbo.guts SET guts_gueltig_bis = '{gestern}' WHERE guts_nummer IN ('A02', 'B02')");
            // Writes redemption fields on A03 directly: redeemed now, by 77, at branch 2, for the
            // full created amount of 20.
            Datenbank.Sql(parameter, $"UPDATE dbo.guts SET guts_status = 3, guts_eingeloest = '{DateTime.Now:yyyy-MM-dd HH:mm:ss}', guts_eingeloest_von = '77', guts_key_fili_eingeloest = 2, guts_betrag_eingeloest = 20 WHERE guts_nummer = 'A03'");

            Func<GutscheinFilterParameter, string> suche = filter => Nummern(service.HoleGutscheine(parameter, filter).Wert);
            Assert.Equal("A01,A02,A03", suche(new GutscheinFilterParameter { Nummer = "A" }));
            // Display status Abgelaufen picks the two vouchers whose validity was moved back,
            // whatever their stored status.
            Assert.Equal("A02,B02", suche(new GutscheinFilterParameter { Status = (byte)AnzeigeGutscheinStatus.Abgelaufen }));
            // B02 is expired and the A vouchers are for sale, so only B01 is expected.
            Assert.Equal("B01", suche(new GutscheinFilterParameter { Status = (byte)AnzeigeGutscheinStatus.AusgestelltVerkauft }));
            // This filter uses the stored GutscheinStatus value: expired A02 is still included,
            // while A03 is out because its status was overwritten.
            Assert.Equal("A01,A02", suche(new GutscheinFilterParameter { Status = (byte)GutscheinStatus.AusgestellFuerVerkauf }));
            Assert.Equal("B01,B02", suche(new GutscheinFilterParameter { KeyGuta = 6, BetragErstellt = 50 }));
            // KundKund matches the buyer in VerkauftAn (42 here) and, in the next line, the
            // redeemer (77).
            Assert.Equal("B01,B02", suche(new GutscheinFilterParameter { KundKund = 42 }));
            Assert.Equal("A03", suche(new GutscheinFilterParameter { KundKund = 77 }));
            // Branch 2 is only A03's redemption branch; branch 1 below is the creation branch of
            // all A vouchers.
            Assert.Equal("A03", suche(new GutscheinFilterParameter { KeyFili = 2 }));
            Assert.Equal("A01,A02,A03", suche(new GutscheinFilterParameter { KeyFili = 1 }));
            // A03, whose redeemed amount equals its created amount, is the one left out.
            Assert.Equal("A01,A02,B01,B02", suche(new GutscheinFilterParameter { NurMitWertGroesser0 = true }));
            // A bare day as upper bound still includes vouchers created at ten o'clock on that
            // day, so the bound covers the whole day.
            Assert.Equal("A01,A02,A03", suche(new GutscheinFilterParameter { AusgestelltDatumBis = new DateTime(2026, 11, 1) }));
            Assert.Equal("B01,B02", suche(new GutscheinFilterParameter { AusgestelltDatumVon = DateTime.Today.AddDays(-1), AusgestelltDatumBis = DateTime.Today.AddDays(-1) }));
            Assert.Equal("A03", suche(new GutscheinFilterParameter { EingeloestDatumVon = DateTime.Today, EingeloestDatumBis = DateTime.Today }));
            // An empty filter on a tenant without data returns nothing, so results are limited to
            // the tenant of the parameters.
            Assert.Empty(service.HoleGutscheine(_Datenbank.Fuer(175), new GutscheinFilterParameter()).Wert);
        }

        [Fact]
        public void GutscheineSperrenUndEntsperren()
        {
            var parameter = _Datenbank.Fuer(176);
            var service = new GutscheinImplementation();
            var verkauft = Erzeugen("S", 1, 1);
            verkauft.KeyKund = 5;
            // S1 is sold to customer 5 and S2 is for sale, so unlocking below must restore two
            // different states.
            var gutscheine = service.ErzeugeGutscheine(parameter, verkauft, false).Wert.Concat(service.ErzeugeGutscheine(parameter, Erzeugen("S", 2, 1, true), false).Wert).ToList();

            var gesperrt = service.GutscheineSperren(parameter, gutscheine);
            Assert.True(gesperrt.Erfolgreich);
            // Every locked voucher is expected to carry status Gesperrt, locker 7, action Sperren
            // and a lock time.
            Assert.All(gesperrt.Wert, x => Assert.Equal(new object[] { (byte)GutscheinStatus.Gesperrt, 7, (byte)GutscheinAktion.Sperren, true }, new object[] { x.GutscheinStatus, x.GesperrtVon, x.Aktion, x.Gesperrt.HasValue }));
            // Locking the already locked list again fails with a single message.
            Assert.Equal(StaticsResourcen.Resourcen["Gutscheine_EsWurdenBereitsAlleGutscheineGesperrt"], Meldung(service.GutscheineSperren(parameter, gesperrt.Wert)));

            var entsperrt = service.GutscheineEntsperren(parameter, gesperrt.Wert).Wert.OrderBy(x => x.Nummer).ToList();
            // After sorting, S1 and S2 return to their states from before locking, Verkauft and
            // AusgestellFuerVerkauf.
            Assert.Equal(new[] { (byte)GutscheinStatus.Verkauft, (byte)GutscheinStatus.AusgestellFuerVerkauf }, entsperrt.Select(x => x.GutscheinStatus).ToArray());
            Assert.All(entsperrt, x => Assert.Equal(new object[] { 0, null }, new object[] { x.GesperrtVon, x.Gesperrt }));
            Assert.Equal(StaticsResourcen.Resourcen["Gutscheine_EsWurdenBereitsAlleGutscheineEntsperrt"], Meldung(service.GutscheineEntsperren(parameter, entsperrt)));
        }

        [Fact]
        public void GutscheinHistorieSuchen()
        {
            var parameter = _Datenbank.Fuer(177);
            // H100 has no receipt branch, H200 has receipt branch 3, and both have branch 2; X300
            // has no receipt customer and branch 4. Receipt numbers are decimals.
            Datenbank.Sql(parameter, "INSERT INTO dbo.guth (guth_mandant, guth_key_guth, guth_nummer, guth_bon_kunde, guth_bon_key_fili, guth_key_fili, guth_kassenbonnummer, guth_editdat) VALUES " +
                "(177, 1, 'H100', 5, NULL, 2, 12.5, '2026-12-01 10:00:00'), (177, 2, 'H200', 6, 3, 2, 13, '2026-12-03 18:00:00'), (177, 3, 'X300', NULL, NULL, 4, 14, '2026-12-05 09:00:00')");
            var service = new GutscheinHistorieImplementation();
            Func<GutscheinHistorieFilterParameter, string> suche = filter => string.Join(",", service.HoleGutscheinHistorie(parameter, filter).Wert.Select(x => x.guth_nummer).OrderBy(x => x));
            // The star stands for any characters, so H*0 matches H100 and H200 but not X300.
            Assert.Equal("H100,H200", suche(new GutscheinHistorieFilterParameter { Gutscheinnummer = "H*0" }));
            Assert.Equal("H200", suche(new GutscheinHistorieFilterParameter { KeyKund = 6 }));
            // H200 also has guth_key_fili 2 but is expected only under branch 3, its receipt
            // branch; H100, with no receipt branch, is found under 2.
            Assert.Equal("H100", suche(new GutscheinHistorieFilterParameter { KeyFili = 2 }));
            Assert.Equal("H200", suche(new GutscheinHistorieFilterParameter { KeyFili = 3 }));
            // The comma-written text 12,5 is expected to match the stored receipt number 12.5 and
            // not 13 or 14.
            Assert.Equal("H100", suche(new GutscheinHistorieFilterParameter { Bonnr = "12,5" }));
            // The upper day includes H200 at six in the evening on that day.
            Assert.Equal("H100,H200", suche(new GutscheinHistorieFilterParameter { DatumVon = new DateTime(2026, 12, 1), DatumBis = new DateTime(2026, 12, 3) }));
            // With only a lower bound, the range stays open upward.
            Assert.Equal("X300", suche(new GutscheinHistorieFilterParameter { DatumVon = new DateTime(2026, 12, 4) }));
            Assert.Empty(service.HoleGutscheinHistorie(_Datenbank.Fuer(178), new GutscheinHistorieFilterParameter()).Wert);
        }

        [Fact]
        public void GutscheineUndHistorieExportieren()
        {
            var parameter = _Datenbank.Fuer(179);
            // A Guid in N format gives a folder name no other run uses.
            var ordner = Path.Combine(Path.GetTempPath(), "ipos-transfer-" + Guid.NewGuid().ToString("N"));
            // The folder is stored under option 5002 for tenant 179; the exported files are
            // expected beneath it.
            Datenbank.Sql(parameter, $"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (179, 5002, '{ordner}')");
            Datenbank.Sql(parameter, "INSERT INTO dbo.guth (guth_mandant, guth_key_guth, guth_nummer, guth_key_fili, guth_editdat) VALUES (179, 1, 'E1', 1, '2026-12-01 10:00:00'), (179, 2, 'X1', 1, '2026-12-01 10:00:00')");
            var gutscheine = new GutscheinImplementation();
            // Start 1 with count 2 creates E1 and E2 with no padding.
            gutscheine.ErzeugeGutscheine(parameter, Erzeugen("E", 1, 2), false);
            // The finally block removes the folder even when an assertion fails.
            try
            {
                var datei = gutscheine.GutscheineExportieren(parameter, new GutscheinFilterParameter { Nummer = "E2" }).Wert;
                Assert.Equal(Path.Combine(ordner, "Gutschein", "Gutscheine.csv"), datei);
                var zeilen = File.ReadAllLines(datei);
                Assert.StartsWith("guts_key_guts;guts_mandant;guts_nummer;", zeilen[0]);
                // Skip drops the header, Single requires one data row, and index 2 is the
                // guts_nummer column of the header.
                Assert.Equal("E2", zeilen.Skip(1).Single().Split(';')[2]);

                // Filter E matches history row E1 but not X1, so the file holds the header and one
                // row.
                var historie = new GutscheinHistorieImplementation().GutscheineHistorieExportieren(parameter, new GutscheinHistorieFilterParameter { Gutscheinnummer = "E" }).Wert;
                Assert.Equal(Path.Combine(ordner, "GutscheinHistorie", "GutscheinHistorie.csv"), historie);
                Assert.Equal(2, File.ReadAllLines(historie).Length);
            }
            finally
            {
                Directory.Delete(ordner, true);
            }

            // Tenant 180 has no folder option, so both exports are expected to fail with the
            // generic message and log an error naming their file-name builders.
            var ohneOption = _Datenbank.Fuer(180);
            Assert.Equal(StaticsResourcen.Resourcen["VorgangFehlgeschlagen"], Meldung(gutscheine.GutscheineExportieren(ohneOption, new GutscheinFilterParameter())));
            Assert.Equal(StaticsResourcen.Resourcen["VorgangFehlgeschlagen"], Meldung(new GutscheinHistorieImplementation().GutscheineHistorieExportieren(ohneOption, new GutscheinHistorieFilterParameter())));
            Assert.Contains("Error [GutscheinExportDateinamenErsteller]", Datenbank.Log());
            Assert.Contains("Error [GutscheinHistorieExportDateinamenErsteller]", Datenbank.Log());
        }
    }
}
