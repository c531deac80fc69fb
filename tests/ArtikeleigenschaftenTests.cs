/*
 * Tests the services for article properties: colors with their number-based hierarchy, default
 * risk, product-group settings, the FEDAS levels and the FEDAS number, and jobs. The class fixture
 * derives from Datenbank and stores the FEDAS levels once for all tests. The FEDAS tests read that
 * data through the fixture's Parameter. All other tests use their own client number from Fuer.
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
    /// Die Artikeleigenschaften: Farben mit ihrer Hierarchie, das Standardrisiko, die Warengruppeneinstellungen, FEDAS und die Jobs.
    /// (Ihre Kennzeichentabellen prüft ArtikelTests.Kennzeichentabellen.)
    /// Jeder Test arbeitet unter einem eigenen Mandanten; die FEDAS-Stufen haben keinen.
    /// </summary>
    public class ArtikeleigenschaftenTests : IClassFixture<ArtikeleigenschaftenTests.Fedasstamm>
    {
        /// <summary>
        /// Runs once for the test class. The fkat, ferl, fhpt and funt rows carry no client column.
        /// The ftext row is stored for client 1.
        /// </summary>
        public class Fedasstamm : Datenbank
        {
            public Fedasstamm()
            {
                Datenbank.Sql(Parameter, "INSERT INTO dbo.fkat (fkat_fkat, fkat_bez) VALUES ('2', 'Textil'), ('1', 'Schuhe')");
                Datenbank.Sql(Parameter, "INSERT INTO dbo.ferl (ferl_fkat, ferl_ferl, ferl_bez) VALUES ('1', '23', 'Fußball'), ('2', '10', 'Laufen Textil'), ('1', '10', 'Laufen')");
                Datenbank.Sql(Parameter, "INSERT INTO dbo.fhpt (fhpt_fkat, fhpt_ferl, fhpt_fhpt, fhpt_bez) VALUES ('1', '10', '01', 'Straße')");
                Datenbank.Sql(Parameter, "INSERT INTO dbo.funt (funt_fkat, funt_ferl, funt_fhpt, funt_funt, funt_bez) VALUES ('1', '10', '01', '2', 'Stabil'), ('2', '10', '01', '1', 'Neutral Textil'), ('1', '10', '01', '1', 'Neutral Schuh')");
                // The description text is stored under the same four level codes 1, 10, 01, 1 that
                // make up FEDAS number 110011.
                Datenbank.Sql(Parameter, "INSERT INTO dbo.ftext (ftext_mandant, ftext_fkat, ftext_ferl, ftext_fhpt, ftext_funt, ftext_bez) VALUES (1, '1', '10', '01', '1', 'Laufschuh neutral')");
            }
        }

        private readonly Datenbank _Datenbank;

        public ArtikeleigenschaftenTests(Fedasstamm datenbank)
        {
            _Datenbank = datenbank;
        }

        [Fact]
        public void Farben()
        {
            var parameter = _Datenbank.Fuer(21);
            var service = new FarbImplementation();
            // A new color is pre-filled with the client number from the parameters, code 1, an
            // empty description and editor 7.
            var neu = service.ErstelleNeuesElement(parameter);
            Assert.Equal(new object[] { 21, "1", string.Empty, (short)7, ElementStatus.Neu }, new object[] { neu.farb_mandant, neu.farb_farbe, neu.farb_bez, neu.farb_editor, neu.Status });
            Assert.False(service.SpeichereListe(parameter, new List<Farb> { neu, _Farbe("12"), _Farbe("6 "), _Farbe("9"), _Farbe("91") }).HatFehler());
            // The next suggested code is one above the highest numeric code saved: 91 gives 92.
            Assert.Equal("92", service.ErstelleNeuesElement(parameter).farb_farbe);

            // Codes are grouped by their trimmed length, so "6 " with a trailing space counts as
            // single-digit.
            Assert.Equal(new[] { "1", "6 ", "9" }, service.HoleAlleEinstellig(parameter).Select(x => x.farb_farbe).OrderBy(x => x));
            Assert.Equal(new[] { "12", "91" }, service.HoleAlleZweistellig(parameter).Select(x => x.farb_farbe).OrderBy(x => x));
            // No default color exists until an opti row with option 33 names code 91 for this
            // client.
            Assert.Null(service.HoleStandardFarbe(parameter));
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (21, 33, '91')");
            Assert.Equal("91", service.HoleStandardFarbe(parameter).farb_farbe);

            // Saving code 12 a second time fails in the database. Deleting 9 leaves 91 as the only
            // code matching the Like filter 9%.
            var doppelt = service.Speichere(parameter, _Farbe("12"));
            Assert.Equal(FehlerNummer.DatenbankFehler, doppelt.Fehlermeldungen.Single().Fehlernummer);
            Assert.False(service.Loesche(parameter, _Farbe("9")).HatFehler());
            Assert.Equal("91", service.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Farb>(Filtertyp.Und, Operator.Like, x => x.farb_farbe, "9%")).Single().farb_farbe);
            // Client 29 has no colors, which shows that HoleAlle filters by client.
            Assert.Empty(service.HoleAlle(_Datenbank.Fuer(29)));
        }

        [Fact]
        public void Farbhierarchie()
        {
            var parameter = _Datenbank.Fuer(22);
            var service = new FarbImplementation();
            // With this opti row (option 512, value 1), saving a new code checks that the code
            // without its last digit exists as a color: 34 needs color 3.
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (22, 512, '1')");
            Assert.False(service.Speichere(parameter, _Farbe("1")).HatFehler());
            Assert.False(service.Speichere(parameter, _Farbe("12")).HatFehler());

            Assert.Equal(new[] { "Farbe 34: die übergeordnete Farbe 3 gibt es nicht." }, service.Speichere(parameter, _Farbe("34")).Fehlermeldungen.Select(x => x.Fehlermeldung));
            // Saving 56 as part of a list reports two messages. The four rows counted next are 1,
            // 12, 34 and 56.
            Assert.Equal(2, service.SpeichereListe(parameter, new List<Farb> { _Farbe("56") }).Fehlermeldungen.Count);
            Assert.Equal(4, service.HoleAlle(parameter).Count);
            // With status Geaendert, 34 is saved without the parent check reporting anything.
            var geaendert = _Farbe("34");
            geaendert.Status = ElementStatus.Geaendert;
            Assert.False(service.Speichere(parameter, geaendert).HatFehler());
            Assert.False(service.Speichere(parameter, _Farbe("5")).HatFehler());
            // Client 23 has no opti row for option 512, so 78 is saved without complaint even
            // though 7 does not exist.
            Assert.False(service.Speichere(_Datenbank.Fuer(23), _Farbe("78")).HatFehler());
            // Both other constructors are checked under client 22, where the opti row is present,
            // so the parent check runs for 78 and 89.
            Func<FarbImplementation, string, IEnumerable<string>> speichere = (farben, farbe) => farben.Speichere(parameter, _Farbe(farbe)).Fehlermeldungen.Select(x => x.Fehlermeldung);
            Assert.Contains("Farbe 78: die übergeordnete Farbe 7 gibt es nicht.", speichere(new FarbImplementation(DatenMapperFabrik.Erzeuge<IFarbMapper>()), "78"));
            Assert.Contains("Farbe 89: die übergeordnete Farbe 8 gibt es nicht.", speichere(new FarbImplementation(DatenMapperFabrik.Erzeuge<IFarbMapper>(), new DbSessionFactory(), new OptiImplementation()), "89"));
        }

        [Fact]
        public void Standardrisiko()
        {
            var parameter = _Datenbank.Fuer(26);
            var service = new RisiImplementation();
            // Returns null while there are no risk rows. After saving codes 2 and 3, it returns
            // the row with code 3 and description mittel.
            Assert.Null(service.HoleStandardRisiko(parameter));
            Assert.False(service.SpeichereListe(parameter, new List<Risi> { new Risi { risi_risiko = "2", Status = ElementStatus.Neu }, new Risi { risi_risiko = "3", risi_bez = "mittel", Status = ElementStatus.Neu } }).HatFehler());
            Assert.Equal("mittel", service.HoleStandardRisiko(parameter).risi_bez);
        }

        [Fact]
        public void Warengruppeneinstellungen()
        {
            var parameter = _Datenbank.Fuer(27);
            var service = new GebeImplementation();
            // The only setting saved here is gebe_fedas. gebe_len_wgru is read back as null.
            Assert.False(service.Speichere(parameter, new Gebe { gebe_fedas = true, Status = ElementStatus.Neu }).HatFehler());
            var gebe = service.HoleAlle(parameter).Single();
            Assert.True(gebe.gebe_fedas);
            Assert.Null(gebe.gebe_len_wgru);
            gebe.gebe_fedas = false;
            gebe.gebe_len_wgru = 4;
            gebe.Status = ElementStatus.Geaendert;
            Assert.False(service.Speichere(parameter, gebe).HatFehler());
            // The row is updated in place: HoleAlle still finds one row, now with FEDAS off and
            // length 4.
            Assert.Equal((byte)4, service.HoleAlle(parameter).Single(x => !x.gebe_fedas).gebe_len_wgru);
            Assert.False(service.Loesche(parameter, gebe).HatFehler());
            Assert.Empty(service.HoleAlle(parameter));
        }

        [Fact]
        public void Fedasstufen()
        {
            var parameter = _Datenbank.Parameter;
            // Rows are sorted by code, even though fkat 2 was inserted before 1. The name search
            // ignores case and matches part of a description: schuh finds Schuhe.
            Assert.Equal(new[] { "1", "2" }, new FkatImplementation().AlleSortiertLaden(parameter).Select(x => x.fkat_fkat));
            Assert.Equal(new[] { "1" }, new FkatImplementation().HoleNachBezeichnung(parameter, "schuh").Select(x => x.fkat_fkat));
            Assert.Equal(new[] { "10", "10", "23" }, new FerlImplementation().AlleSortiertLaden(parameter).Select(x => x.ferl_ferl));
            // Grouping merges codes that repeat across categories: ferl 10 exists under fkat 1 and
            // 2, so only one 10 remains.
            Assert.Equal(new[] { "10", "23" }, new FerlImplementation().AlleSortiertUndGruppiertLaden(parameter).Select(x => x.ferl_ferl));
            Assert.Equal(new[] { "01" }, new FhptImplementation().AlleSortiertUndGruppiertLaden(parameter).Select(x => x.fhpt_fhpt));
            var untergruppen = new FuntImplementation();
            Assert.Equal(new[] { "1", "1", "2" }, untergruppen.AlleSortiertLaden(parameter).Select(x => x.funt_funt));
            Assert.Equal(new[] { "1", "2" }, untergruppen.AlleSortiertUndGruppiertLaden(parameter).Select(x => x.funt_funt));
            // NEUTRAL in capitals still finds both descriptions containing Neutral.
            Assert.Equal(new[] { "Neutral Schuh", "Neutral Textil" }, untergruppen.HoleNachBezeichnung(parameter, "NEUTRAL").Select(x => x.funt_bez).OrderBy(x => x));
        }

        [Fact]
        public void Fedasnummer()
        {
            var parameter = _Datenbank.Parameter;
            var service = new FedasImplementation();
            // The number 110011 is split into the levels 1, 10, 01 and 1, and each level is
            // resolved with its description. The text description comes from the ftext row.
            var fedas = service.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "fedas", "110011")).Single();
            Assert.Equal("1:Schuhe|10:Laufen|01:Straße|1:Neutral Schuh|Laufschuh neutral|110011",
                $"{fedas.FkatWert}:{fedas.FkatBezeichnung}|{fedas.FerlWert}:{fedas.FerlBezeichnung}|{fedas.FhptWert}:{fedas.FhptBezeichnung}|{fedas.FuntWert}:{fedas.FuntBezeichnung}|{fedas.FtextBezeichnung}|{fedas.FedasWert}");

            // 123 is resolved as category 1 and level 23 only. The deeper levels stay empty, and 9
            // matches nothing.
            var zweiStufen = service.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "fedas", "123")).Single();
            Assert.Equal("1|23|Fußball||123", $"{zweiStufen.FkatWert}|{zweiStufen.FerlWert}|{zweiStufen.FerlBezeichnung}|{zweiStufen.FhptWert}|{zweiStufen.FedasWert}");
            Assert.Empty(service.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "fedas", "9")));

            Assert.True(service.IstFedasGueltig(parameter, "110011"));
            // 12345 is rejected. 110019 is also rejected, because its last level 9 does not exist.
            Assert.False(service.IstFedasGueltig(parameter, "12345"));
            Assert.False(service.IstFedasGueltig(parameter, "110019"));
            // HoleAlle is not supported for FEDAS numbers and throws NotSupportedException.
            // Lookups go only through a filter.
            Assert.Throws<NotSupportedException>(() => service.HoleAlle(parameter));
        }

        [Fact]
        public void Jobs()
        {
            var parameter = _Datenbank.Fuer(28);
            var service = new JobsImplementation();
            // An empty table gives 0 as the highest running number.
            Assert.Equal(0, service.ErmittleErmittleMaxLfdNr(parameter));
            var heute = DateTime.Today;
            // Yesterday, today at 10:00, three days ahead and today at 15:00 get the running
            // numbers 1 to 4.
            var jobs = new[] { heute.AddDays(-1), heute.AddHours(10), heute.AddDays(3), heute.AddHours(15) }
                .Select((x, i) => new Jobs { jobs_lfdnr = i + 1, jobs_datum = x, Status = ElementStatus.Neu }).ToList();
            Assert.False(service.SpeichereListe(parameter, jobs).HatFehler());

            Assert.Equal(4, service.ErmittleErmittleMaxLfdNr(parameter));
            // Yesterday's job is left out. The two jobs today are counted together under the date
            // at midnight, and the job three days ahead counts once.
            Assert.Equal(new[] { heute + ":2", heute.AddDays(3) + ":1" }, service.ErmittleZukuenftigeJobsJeTag(parameter).Select(x => x.Datum + ":" + x.Anzahl));
        }

        /// <summary>
        /// Every test color gets the description Farbe followed by its code, and status Neu.
        /// </summary>
        private static Farb _Farbe(string farbe)
        {
            return new Farb { farb_farbe = farbe, farb_bez = "Farbe " + farbe, Status = ElementStatus.Neu };
        }

    }
}
