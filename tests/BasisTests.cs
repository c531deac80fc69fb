/*
 * Exercises the shared rules of the generic data mapper and service base against a private table
 * dbo.probe, plus the SQL dialect that the shared database fixture accepts. Nested row types
 * declare their table, key and columns either by attributes or by overriding the query text, and
 * the mapper and service types built on them are then driven by the facts. Each fact reads and
 * writes under its own client number from _Datenbank.Fuer, so rows that one fact leaves in the
 * shared tables do not show up in another fact's reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using SqlServer.StandIn;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Die gemeinsamen Regeln von Mapper- und Servicebasis über einer eigenen Tabelle dbo.probe, und der Stand-in.
    /// </summary>
    public class BasisTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// Shared by all facts of the class; Parameter and Fuer(n) supply the connection
        /// parameters, the latter for client n.
        /// </summary>
        private readonly Datenbank _Datenbank;
        private readonly AbfragenAusfuehrer _Ausfuehrer = new AbfragenAusfuehrer();

        public BasisTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
            // xUnit builds a new instance for each fact while the fixture database lives on, so
            // this runs once per fact and needs IF NOT EXISTS.
            _Ausfuehrer.FuehreStatementAus(_Datenbank.Parameter, "CREATE TABLE IF NOT EXISTS dbo.probe (probe_mandant int, probe_probe varchar(10), probe_bez varchar(50))", new IDataParameter[0], CommandType.Text);
        }

        /// <summary>
        /// The mapper takes the table from Table, writes and updates by the Key property, maps
        /// Bezeichnung to probe_bez through Column and matches the other columns by property name;
        /// Status is not among the exported columns in ExportAlsCsv.
        /// </summary>
        [Table("probe")]
        public class Probezeile : IAbbildung
        {
            public int probe_mandant { get; set; }

            [Key]
            public string probe_probe { get; set; }

            [Column("probe_bez")]
            public string Bezeichnung { get; set; }

            public ElementStatus Status { get; set; }
        }

        /// <summary>
        /// No overrides, so its query and writes come entirely from the attributes of Probezeile.
        /// </summary>
        public class ProbeMapper : DatenMapperBasis<Probezeile>
        {
        }

        /// <summary>
        /// Has no table of its own and is read only through ProbeSucheMapper, with ages_bez coming
        /// from dbo.ages.
        /// </summary>
        public class ProbeSuche : IAbbildung
        {
            public int probe_mandant { get; set; }

            public string probe_probe { get; set; }

            public string ages_bez { get; set; }

            public ElementStatus Status { get; set; }
        }

        public class ProbeSucheMapper : DatenMapperBasis<ProbeSuche>
        {
            /// <summary>
            /// An inner join, so a probe row whose probe_bez has no ages_geschlecht for the same
            /// client is dropped, as the "X" row is in EigeneAbfrageWieEineTabelle.
            /// </summary>
            protected override string Abfrage
            {
                get { return "SELECT probe_mandant, probe_probe, ages_bez FROM dbo.probe JOIN dbo.ages ON ages_mandant = probe_mandant AND ages_geschlecht = probe_bez"; }
            }
        }

        /// <summary>
        /// dbo.probenotiz has no client column; probe_mandant is filled only by the join in
        /// ProbeNotizMapper, while writes go to probenotiz by its key.
        /// </summary>
        [Table("probenotiz")]
        public class ProbeNotiz : IAbbildung
        {
            [Key]
            public string probenotiz_probe { get; set; }

            public string probenotiz_text { get; set; }

            public int probe_mandant { get; set; }

            public ElementStatus Status { get; set; }
        }

        public class ProbeNotizMapper : DatenMapperBasis<ProbeNotiz>
        {
            protected override string Abfrage
            {
                get { return "SELECT probenotiz.*, probe_mandant FROM dbo.probenotiz JOIN dbo.probe ON probe_probe = probenotiz_probe"; }
            }
        }

        public class ProbeImplementation : ImplementationenBasis<Probezeile, ProbeMapper>
        {
            public ProbeImplementation() : base(null)
            {
                _Erzeuge = DatenMapperFabrik.Erzeuge<ProbeMapper>;
            }

            /// <summary>
            /// Replaces whatever key the element carries with the mapper's next number, so in the
            /// first fact the key "egal" is stored as "10".
            /// </summary>
            protected override void _TrageSchluesselEinIn(ServerParameter parameter, Probezeile element)
            {
                element.probe_probe = Mapper.HoleNeuesKennzeichen(parameter);
            }

            /// <summary>
            /// Exposes the protected handler so FehlerWerdenZuErgebnissen can pass exceptions to it
            /// directly.
            /// </summary>
            public Ergebnis<string> Behandle(ServerParameter parameter, Exception exception)
            {
                return _BehandleTypedException<string>(parameter, exception);
            }
        }

        /// <summary>
        /// Status Neu makes a save insert the row; a null code leaves the key for the service to
        /// fill.
        /// </summary>
        private static Probezeile Neu(string bezeichnung, string code = null)
        {
            return new Probezeile { probe_probe = code, Bezeichnung = bezeichnung, Status = ElementStatus.Neu };
        }

        [Fact]
        public void TabelleSpaltenUndNaechstesKennzeichenAlsText()
        {
            var service = new ProbeImplementation();
            var parameter = _Datenbank.Fuer(2);
            // Client 2 holds no rows yet.
            Assert.Empty(service.HoleAlle(parameter));

            // Saving through the mapper keeps the given keys as they are.
            new ProbeMapper().SpeichereListe(parameter, new List<Probezeile> { Neu("Text", "X9"), Neu("Neun", "9"), Neu("Zwei", "2") });
            // The next number is the largest numeric key plus one: "9" gives "10", while "X9" does
            // not count as a number.
            Assert.False(service.Speichere(parameter, Neu("Neu", "egal")).HatFehler());
            // Client 3 has no rows, so its first number is "1".
            Assert.False(service.Speichere(_Datenbank.Fuer(3), Neu("Erster")).HatFehler());

            // Sorted as strings, which puts "10" before "2".
            Assert.Equal(new[] { "10:Neu", "2:Zwei", "9:Neun", "X9:Text" }, service.HoleAlle(parameter).Select(x => x.probe_probe + ":" + x.Bezeichnung).OrderBy(x => x));
            Assert.Equal("1:Erster", service.HoleAlle(_Datenbank.Fuer(3)).Select(x => x.probe_probe + ":" + x.Bezeichnung).Single());
            // Only "Text" contains "ex"; the 5 caps the number of hits.
            Assert.Equal(new[] { "X9" }, service.HoleSuchergebnis(parameter, "ex", 5).Select(x => x.probe_probe));
        }

        [Fact]
        public void EigeneAbfrageWieEineTabelle()
        {
            // Client 8 gets matching rows as well, which shows that the join and filters stay
            // within client 7.
            var parameter = _Datenbank.Fuer(7);
            new ProbeMapper().SpeichereListe(parameter, new List<Probezeile> { Neu("D", "1"), Neu("H", "2"), Neu("X", "3") });
            new ProbeMapper().SpeichereListe(_Datenbank.Fuer(8), new List<Probezeile> { Neu("D", "4") });
            var ages = new AgesImplementation();
            ages.SpeichereListe(parameter, new List<Ages> { new Ages { ages_geschlecht = "D", ages_bez = "Damen", Status = ElementStatus.Neu }, new Ages { ages_geschlecht = "H", ages_bez = "Herren", Status = ElementStatus.Neu } });
            ages.SpeichereListe(_Datenbank.Fuer(8), new List<Ages> { new Ages { ages_geschlecht = "D", ages_bez = "Damen", Status = ElementStatus.Neu } });
            var mapper = new ProbeSucheMapper();

            // "X" has no ages row, so the inner join leaves only two rows.
            Assert.Equal(new[] { "1:Damen", "2:Herren" }, mapper.HoleAlle(parameter).Select(x => x.probe_probe + ":" + x.ages_bez).OrderBy(x => x));
            // Filters work on the columns of the custom query just as on a table's; "h%" matches
            // "Herren" regardless of case.
            Assert.Equal(new[] { "2" }, mapper.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Like, "ages_bez", "h%")).Select(x => x.probe_probe));
            // Both "Damen" and "Herren" contain "en"; the limit of 1 cuts the result to one row.
            Assert.Single(mapper.HoleSuchergebnis(parameter, "en", 1));

            // Created without a client column, so every note gets its client only from the join
            // with dbo.probe.
            _Ausfuehrer.FuehreStatementAus(parameter, "CREATE TABLE dbo.probenotiz (probenotiz_probe varchar(10), probenotiz_text varchar(50))", new IDataParameter[0], CommandType.Text);
            var notizen = new ProbeNotizMapper();
            notizen.SpeichereListe(parameter, new List<ProbeNotiz> { new ProbeNotiz { probenotiz_probe = "1", Status = ElementStatus.Neu }, new ProbeNotiz { probenotiz_probe = "2", Status = ElementStatus.Neu } });
            // The statuses pick the operation: key "1" is updated and key "2" deleted, both
            // inserted by the call before.
            notizen.SpeichereListe(parameter, new List<ProbeNotiz> { new ProbeNotiz { probenotiz_probe = "1", probenotiz_text = "neu", Status = ElementStatus.Geaendert }, new ProbeNotiz { probenotiz_probe = "2", Status = ElementStatus.Geloescht } });
            // Holds the mapper's errors from its last call.
            Assert.False(notizen.AktuelleFehlermeldungen.HatFehler());
            Assert.Equal("1:neu", notizen.HoleAlle(parameter).Select(x => x.probenotiz_probe + ":" + x.probenotiz_text).Single());
        }

        [Fact]
        public void ExportAlsCsv()
        {
            var parameter = _Datenbank.Fuer(4);
            new ProbeMapper().SpeichereListe(parameter, new List<Probezeile> { Neu("A;B", "1"), Neu("C", "2") });
            // A new subdirectory named by a GUID keeps runs from sharing the file; the export has
            // to create it.
            var datei = Path.Combine(Path.GetTempPath(), "ipos-export-" + Guid.NewGuid().ToString("N"), "probe.csv");

            // Only rows matching the filter, here key "1", are written.
            new ProbeMapper().ErmittelUndSchreibeDaten(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "probe_probe", "1"), datei);

            // The header uses column names, so probe_bez rather than Bezeichnung, fields are
            // separated by ';' and a value containing ';' is wrapped in double quotes.
            Assert.Equal(new[] { "probe_mandant;probe_probe;probe_bez", "4;1;\"A;B\"" }, File.ReadAllLines(datei));
            Directory.Delete(Path.GetDirectoryName(datei), true);
        }

        [Fact]
        public void FehlerWerdenZuErgebnissen()
        {
            var service = new ProbeImplementation();
            // An ErgebnisFehler counts as an expected failure: its message reaches the result
            // unchanged and Unerwartet stays false.
            var fehlschlag = service.Behandle(_Datenbank.Parameter, new ErgebnisFehler(new FehlerObjekt("Nummer fehlt")));
            Assert.False(fehlschlag.Erfolgreich || fehlschlag.Unerwartet);
            Assert.Equal("Nummer fehlt", fehlschlag.Fehler.Fehlermeldungen.Single().Fehlermeldung);
            // Any other exception is marked unexpected, and its own message "intern" is not passed
            // on.
            var unerwartet = service.Behandle(_Datenbank.Parameter, new InvalidOperationException("intern"));
            Assert.True(unerwartet.Unerwartet);
            Assert.DoesNotContain("intern", unerwartet.Fehler.Fehlermeldungen.Single().Fehlermeldung);

            // The round trip checks that an Ages entry inside a collection typed by the interface
            // IAbbildung comes back as Ages with its values.
            var serializer = new DataContractSerializer(typeof(Ergebnis<ObservableCollection<IAbbildung>>));
            var strom = new MemoryStream();
            serializer.WriteObject(strom, Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(new ObservableCollection<IAbbildung> { new Ages { ages_bez = "Damen" } }));
            strom.Position = 0;
            var gelesen = (Ergebnis<ObservableCollection<IAbbildung>>)serializer.ReadObject(strom);
            Assert.Equal("Damen", ((Ages)gelesen.Wert.Single()).ages_bez);
        }

        [Fact]
        public void ProzedurLaeuftInDerTransaktionDesAufrufers()
        {
            // Registers the body run for EXEC dbo.Probe_Lege_An; Werte holds the arguments in
            // order, here 5 and 'P1', and the check query must see the row just inserted through
            // the same call.
            Prozeduren.Alle["Probe_Lege_An"] = aufruf =>
            {
                aufruf.Ausfuehren("INSERT INTO probe (probe_mandant, probe_probe) VALUES (@p0, @p1)", aufruf.Werte[0], aufruf.Werte[1]);
                var angelegt = new DataTable();
                angelegt.Columns.Add("ok", typeof(bool));
                angelegt.Rows.Add(aufruf.Abfrage("SELECT 1 FROM probe WHERE probe_probe = @p0", aufruf.Werte[1]).Rows.Count == 1);
                return angelegt;
            };
            var parameter = _Datenbank.Fuer(5);
            object ergebnis = null;
            // A FehlerObjekt returned from the callback is reported as the result and the
            // transaction is rolled back, which the empty HoleAlle below confirms.
            var fehler = new DbSessionFactory().CreateSession().FuehreInTransaktionAus(dbZugriff =>
            {
                var ausfuehrer = new AbfragenAusfuehrer();
                ausfuehrer.Initialisiere(dbZugriff);
                // Returns the first cell of the table the procedure yields, the bool from the
                // lookup.
                ergebnis = ausfuehrer.ErmittleWertAusStatement(parameter, "EXEC dbo.Probe_Lege_An @viMandant, 'P1'",
                    new[] { ausfuehrer.ErzeugeParameter("@viMandant", 5) }, CommandType.Text);
                return new FehlerObjekt("verwerfen");
            });

            Assert.True(fehler.HatFehler());
            Assert.True(ergebnis is bool && (bool)ergebnis);
            Assert.Empty(new ProbeImplementation().HoleAlle(parameter));
        }

        [Fact]
        public void StandInSchreibtTSqlUm()
        {
            var parameter = _Datenbank.Fuer(6);
            new ProbeMapper().SpeichereListe(parameter, new List<Probezeile> { Neu("Hose", "1"), Neu("HEMD", "2"), Neu("Mantel", "3") });
            // The statements carry literals only, so null is passed instead of a parameter array.
            Func<string, object> wert = sql => _Ausfuehrer.ErmittleWertAusStatement(parameter, sql, null, CommandType.Text);

            // LEN('Hose') is 4; Convert.ToInt64 accepts whichever integer type comes back.
            Assert.Equal(4L, Convert.ToInt64(wert("SELECT LEN(probe_bez) FROM dbo.probe WHERE probe_mandant = 6 AND probe_probe = '1'")));
            // LEFT('Hose', 2) gives "Ho" and RIGHT with LEN('ab'), which is 2, gives "se", joined
            // by || around "|".
            Assert.Equal("Ho|se", wert("SELECT LEFT(probe_bez, 2) || '|' || RIGHT(probe_bez, LEN('ab')) FROM dbo.probe WHERE probe_mandant = 6 AND probe_probe = '1'"));
            // LIKE 'h%' matches "Hose" and "HEMD" regardless of case; ORDER BY puts "HEMD" first
            // and TOP 1 keeps it, while the LEFT JOIN without matches keeps all rows.
            Assert.Equal("HEMD", wert("SELECT TOP 1 probe_bez FROM dbo.probe p LEFT JOIN dbo.ages a ON a.ages_geschlecht = p.probe_probe WHERE probe_mandant = 6 AND probe_bez LIKE 'h%' ORDER BY probe_bez"));
            // '%e%' matches "Hose", "HEMD" and "Mantel" regardless of case; the IN subquery drops
            // key '3', leaving 2, and WITH (NOLOCK) and ISNULL must be accepted.
            Assert.Equal(2L, Convert.ToInt64(wert("SELECT COUNT(*) FROM dbo.probe WITH (NOLOCK) WHERE probe_bez LIKE '%e%' AND ISNULL(probe_mandant, 0) = 6 AND probe_probe IN (SELECT probe_probe FROM dbo.probe WHERE probe_mandant = 6 AND probe_probe <> '3')")));
        }
    }
}
