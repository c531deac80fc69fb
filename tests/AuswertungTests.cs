/*
 * Drives the evaluation layer against the shared Datenbank. AuswertungsgruppierungsebeneFabrik
 * supplies grouping levels, SqlErzeuger builds create, insert, select and delete statements for a
 * result table it names itself, and AuswertungsDurchfuehrer chains these steps. Further tests
 * cover list definitions, marketplace rows, evaluation options, key-figure arithmetic and
 * ObjektFabrik. Fixtures are seeded with raw SQL, mostly bkor postings through Buchung. Tables are
 * read back with Lies and flattened by Zeilen. Each test uses its own Mandant, and several also
 * post to another Mandant to show those rows stay out of results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Auswertungen: die Gruppierungsebenen, die Ergebnistabelle (anlegen, füllen, lesen, löschen) auf dem
    /// Stand-in, der Limitplan, die Listendefinitionen und die Marktplätze; der AuswertungsDurchfuehrer, die Bilderliste,
    /// die Auswertungsoptionen, die Kennzahlen und die ObjektFabrik. Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class AuswertungTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// Shared across the class's tests through IClassFixture, and used only for
        /// Mandant-specific parameters and the fixture's default Parameter.
        /// </summary>
        private readonly Datenbank _Datenbank;
        /// <summary>
        /// Created anew with each instance of the class, which xUnit builds once per test.
        /// </summary>
        private readonly AuswertungsgruppierungsebeneFabrik _Fabrik = new AuswertungsgruppierungsebeneFabrik();

        public AuswertungTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        /// <summary>
        /// Minimal IZeitraum so that periods can be built from plain dates.
        /// </summary>
        private class Zeitraum : IZeitraum
        {
            public DateTime Von { get; set; }

            public DateTime Bis { get; set; }
        }

        /// <summary>
        /// Arguments are read in consecutive from/to pairs, so the count must be even. Four strings
        /// give two periods, which become the result columns data_best_menge0 and data_best_menge1
        /// through the "best_" prefix.
        /// </summary>
        private static IAuswertungsvorgang Vorgang(params string[] zeitraeume)
        {
            var vorgang = new AuswertungsvorgangFabrik().ErstelleAuswertungsvorgang(SpaltenlistenTyp.Limit, AuswertungsvorgangTyp.ArtikelVarianteZeitraum, "best_", true);
            for (var i = 0; i < zeitraeume.Length; i += 2)
            {
                vorgang.FuegeZeitraumHinzu(new Zeitraum { Von = DateTime.Parse(zeitraeume[i]), Bis = DateTime.Parse(zeitraeume[i + 1]) });
            }
            return vorgang;
        }

        /// <summary>
        /// Levels are built with a null parameter. Calling with no types gives an empty list, which
        /// several rejection tests pass on purpose.
        /// </summary>
        private List<Auswertungsgruppierungsebene> Ebenen(params GruppierungsebeneTyp[] typen)
        {
            return typen.Select(x => _Fabrik.Erzeuge(null, x)).ToList();
        }

        /// <summary>
        /// Warengruppe, Risiko and Farbe are fixed. The default trademark "T1" matches the trmk row
        /// seeded in AuswertungsdatenLesen, and prlp 0 means no Preislage unless one is passed in.
        /// </summary>
        private static void Buchung(ServerParameter parameter, int agru, int aaus, int lief, string budat, int menge, string trademark = "T1", int prlp = 0)
        {
            Datenbank.Sql(parameter, "INSERT INTO dbo.bkor (bkor_mandant, bkor_key_agru, bkor_key_aaus, bkor_budat, bkor_warengrp, bkor_key_lief, bkor_risiko, bkor_farbe, bkor_trademark, bkor_key_prlp, bkor_menge) " +
                                     $"VALUES ({parameter.Mandant}, {agru}, {aaus}, '{budat}', '100', {lief}, 'R', '001', '{trademark}', {prlp}, {menge})");
        }

        /// <summary>
        /// Any SQL, including the generated INSERT, runs through AbfragenAusfuehrer.ErstelleReader.
        /// DataTable.Load reads the reader to its end, so a statement that returns no rows simply
        /// yields an empty table.
        /// </summary>
        private static DataTable Lies(ServerParameter parameter, string sql, Dictionary<string, object> werte = null)
        {
            var tabelle = new DataTable();
            tabelle.Load(new AbfragenAusfuehrer().ErstelleReader(parameter, sql, werte, CommandType.Text));
            return tabelle;
        }

        /// <summary>
        /// Legt die Ergebnistabelle an und füllt sie mit dem Vorgang; gibt den SqlErzeuger mit ihrem Namen zurück.
        /// </summary>
        private static SqlErzeuger Fuelle(ServerParameter parameter, IAuswertungsvorgang vorgang, List<Auswertungsgruppierungsebene> ebenen, List<Filterkriterium> filter = null)
        {
            // The name must be set before the create statement, which embeds it. The table has to
            // exist before the insert runs. The insert is executed through Lies so that its
            // parameter dictionary is bound.
            var erzeuger = new SqlErzeuger();
            erzeuger.SetzeNamenFuerDieTemporaereTabelle("Test");
            erzeuger.SetzeCreateStatement(new[] { vorgang }, ebenen);
            Datenbank.Sql(parameter, erzeuger.LiesCreateStatement());
            erzeuger.SetzeInsertStatement(vorgang, filter ?? new List<Filterkriterium>(), ebenen, parameter);
            Lies(parameter, erzeuger.LiesInsertStatement(), erzeuger.LiesInsertStatementParameter());
            return erzeuger;
        }

        private static string Zeilen(DataTable tabelle)
        {
            // DBNull prints as an empty string, so a missing quantity leaves an empty field, as in
            // "182,6,4,".
            return string.Join(" ", tabelle.Rows.Cast<DataRow>().Select(x => string.Join(",", x.ItemArray)));
        }

        [Fact]
        public void Gruppierungsebenen()
        {
            // Built with a real parameter so that every column property of the Handelsmarke level
            // can be compared, including the lookup columns trmk_trademark and trmk_bez.
            var marke = _Fabrik.Erzeuge(_Datenbank.Parameter, GruppierungsebeneTyp.Handelsmarke);
            Assert.Equal(new[] { "Handelsmarke", "data_trademark", "bkor_trademark", "CHAR(3) COLLATE DATABASE_DEFAULT NULL", "trmk_trademark", "trmk_bez" },
                new[] { marke.Bezeichnung, marke.SpaltennameImErgebnis, marke.SpaltennameImSelect, marke.Spaltentyp, marke.SpaltennameFuerKennzeichen, marke.SpaltennameFuerBezeichnung });
            Assert.Equal("Farbe 2-Stellig", _Fabrik.Erzeuge(null, GruppierungsebeneTyp.Farbe2Stellig).Bezeichnung);
            Assert.Equal("data_mandant", _Fabrik.Erzeuge(null, GruppierungsebeneTyp.MandantenNr).SpaltennameImErgebnis);

            Assert.Equal(new[] { GruppierungsebeneTyp.PosRef, GruppierungsebeneTyp.Preislage, GruppierungsebeneTyp.Preislagenposition, GruppierungsebeneTyp.Farbe1Stellig, GruppierungsebeneTyp.SaisonAgru, GruppierungsebeneTyp.Lieferant },
                _Fabrik.ErzeugeListeFuer(_Datenbank.Parameter, GruppierungsTyp.Limitplanungsblatt).Select(x => x.EbenenTyp).ToArray());
            Assert.Equal(new[] { "Nicht belegt", "Artikelnummer", "Lieferant", "Bestellnummer", "Warengruppe", "Farbe" },
                _Fabrik.ErzeugeListeFuer(_Datenbank.Parameter, GruppierungsTyp.Artikelliste).Select(x => x.Bezeichnung));
            // The overload with an extra null argument still returns the fixed level sequence for
            // VerkaufszahlenJeFiliale.
            Assert.Equal(new[] { GruppierungsebeneTyp.Agru, GruppierungsebeneTyp.Aaus, GruppierungsebeneTyp.Filiale, GruppierungsebeneTyp.PosRef, GruppierungsebeneTyp.Monat, GruppierungsebeneTyp.Jahr },
                _Fabrik.ErzeugeListeFuer(_Datenbank.Parameter, GruppierungsTyp.VerkaufszahlenJeFiliale, null).Select(x => x.EbenenTyp).ToArray());
            // The levels follow the order of the passed descriptions: Lieferant, then Woche.
            Assert.Equal(new[] { "data_key_lief", "data_woche" },
                _Fabrik.ErzeugeListeFuer(_Datenbank.Parameter, new[] { new Gruppierungsebene { EbenenTyp = GruppierungsebeneTyp.Lieferant }, new Gruppierungsebene { EbenenTyp = GruppierungsebeneTyp.Woche } }).Select(x => x.SpaltennameImErgebnis));
        }

        [Fact]
        public void KerGruppierungsebenen()
        {
            // Monat is chosen twice but appears once. SaisonAgru is added, marked
            // NichtFuerAnzeige, and the frequency levels come last.
            var optionen = new KerFilterAusgabeoptionen { KeyGruppierung1 = (int)KerGruppierkriterienEnum.Monat, KeyGruppierung2 = (int)KerGruppierkriterienEnum.Monat, MitMonatsfrequenz = true };
            var ebenen = _Fabrik.ErzeugeListeFuerKer(_Datenbank.Parameter, optionen, true, true);
            Assert.Equal(new[] { GruppierungsebeneTyp.Monat, GruppierungsebeneTyp.Agru, GruppierungsebeneTyp.SaisonAgru, GruppierungsebeneTyp.Jahr, GruppierungsebeneTyp.MonatFrequenz, GruppierungsebeneTyp.JahrFrequenz },
                ebenen.Select(x => x.EbenenTyp).ToArray());
            Assert.Equal(new[] { GruppierungsebeneTyp.SaisonAgru }, ebenen.Where(x => x.NichtFuerAnzeige).Select(x => x.EbenenTyp).ToArray());

            // When Saison is an explicit grouping choice, SaisonAgru is no longer hidden.
            optionen = new KerFilterAusgabeoptionen { KeyGruppierung3 = (int)KerGruppierkriterienEnum.Saison };
            ebenen = _Fabrik.ErzeugeListeFuerKer(_Datenbank.Parameter, optionen, false, false);
            Assert.False(ebenen.Single(x => x.EbenenTyp == GruppierungsebeneTyp.SaisonAgru).NichtFuerAnzeige);
            // KeineGruppierung overrides KeyGruppierung1, giving an empty list.
            Assert.Empty(_Fabrik.ErzeugeListeFuerKer(_Datenbank.Parameter, new KerFilterAusgabeoptionen { KeineGruppierung = true, KeyGruppierung1 = (int)KerGruppierkriterienEnum.Jahr }, false, false));
        }

        [Fact]
        public void UnbekannteOderLeereAngabenWerdenAbgelehnt()
        {
            // Bild has no level and Filialbestaende no level list, so both raise
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => _Fabrik.Erzeuge(null, GruppierungsebeneTyp.Bild));
            Assert.Throws<ArgumentOutOfRangeException>(() => _Fabrik.ErzeugeListeFuer(null, GruppierungsTyp.Filialbestaende));
            var erzeuger = new SqlErzeuger();
            // An empty name raises ArgumentNullException, not ArgumentException.
            Assert.Throws<ArgumentNullException>(() => erzeuger.SetzeNamenFuerDieTemporaereTabelle(""));
            erzeuger.SetzeNamenFuerDieTemporaereTabelle("Leer");
            Assert.Equal("Es wurden keine Auswertungsvorgänge angegeben.",
                Assert.Throws<ArgumentException>(() => erzeuger.SetzeCreateStatement(new List<IAuswertungsvorgang>(), Ebenen(GruppierungsebeneTyp.Mandant))).Message);
            // With no evaluation runs and no levels, no result column can be found, and
            // SetzeSelectStatement throws a plain Exception with this text.
            Assert.Equal("Es konnten keine Ergebnisspalten für das Holen der Daten ermittelt werden.",
                Assert.Throws<Exception>(() => erzeuger.SetzeSelectStatement(_Datenbank.Parameter, new List<IAuswertungsvorgang>(), Ebenen(), new List<Filterkriterium>(), "ZZZ_Leer", null, null, null)).Message);
        }

        [Fact]
        public void ErgebnistabelleAnlegenUndLoeschen()
        {
            var parameter = _Datenbank.Fuer(181);
            var erzeuger = new SqlErzeuger();
            erzeuger.SetzeNamenFuerDieTemporaereTabelle("Bilderliste");
            var name = erzeuger.LiesNamenDerTemporaerenTabelle();
            // The generated name is "ZZZ_", the given name and 32 lowercase hex digits, so
            // repeated runs get distinct tables.
            Assert.Matches("^ZZZ_Bilderliste[0-9a-f]{32}$", name);
            // The Lims level adds no column: the table ends up with Mandant, Lieferant and one
            // quantity column per period.
            erzeuger.SetzeCreateStatement(new[] { Vorgang("2026-03-01", "2026-03-31", "2026-04-01", "2026-04-30") }, Ebenen(GruppierungsebeneTyp.Lims, GruppierungsebeneTyp.Mandant, GruppierungsebeneTyp.Lieferant));
            Datenbank.Sql(parameter, erzeuger.LiesCreateStatement());
            // Running the create statement a second time leaves an empty table with the same
            // columns. The statement therefore replaces an existing table instead of failing, and
            // the row inserted before it is gone.
            Datenbank.Sql(parameter, $"INSERT INTO dbo.[{name}] (data_mandant, data_key_lief) VALUES (181, 5)");
            Datenbank.Sql(parameter, erzeuger.LiesCreateStatement());
            var tabelle = Lies(parameter, $"SELECT * FROM dbo.[{name}]");
            Assert.Equal(new[] { "data_mandant", "data_key_lief", "data_best_menge0", "data_best_menge1" }, tabelle.Columns.Cast<DataColumn>().Select(x => x.ColumnName));
            Assert.Empty(tabelle.Rows);

            // After the delete statement, reading the table must fail.
            Datenbank.Sql(parameter, erzeuger.LiesLoeschStatement());
            Assert.ThrowsAny<Exception>(() => Lies(parameter, $"SELECT * FROM dbo.[{name}]"));
        }

        [Fact]
        public void ErgebnistabelleFuellen()
        {
            var parameter = _Datenbank.Fuer(182);
            // Lieferant 5 has 2 in the first period and 3 + 1 in the second. Lieferant 6 has 4 in
            // the first period and 8 outside both periods. The row under Mandant 183 must not
            // count.
            Buchung(parameter, 1, 1, 5, "2026-03-05 10:00:00", 2);
            Buchung(parameter, 1, 1, 5, "2026-04-10 10:00:00", 3);
            Buchung(parameter, 1, 2, 5, "2026-04-11 10:00:00", 1);
            Buchung(parameter, 2, 1, 6, "2026-03-06 10:00:00", 4);
            Buchung(parameter, 2, 1, 6, "2026-05-06 10:00:00", 8);
            Buchung(_Datenbank.Fuer(183), 1, 1, 5, "2026-03-05 10:00:00", 100);
            Datenbank.Sql(parameter, "INSERT INTO dbo.attr (attr_mandant, attr_key_agru) VALUES (182, 2)");
            var ebenen = Ebenen(GruppierungsebeneTyp.Mandant, GruppierungsebeneTyp.Lieferant);

            var erzeuger = Fuelle(parameter, Vorgang("2026-03-01", "2026-03-31", "2026-04-01", "2026-04-30"), ebenen);
            // The expected rows are "182,5,2,4" and "182,6,4,", the trailing empty field being
            // Lieferant 6's empty second period.
            Assert.Equal("182,5,2,4 182,6,4,", Zeilen(Lies(parameter, $"SELECT * FROM [{erzeuger.LiesNamenDerTemporaerenTabelle()}] ORDER BY data_key_lief")));

            // A filter on the attr column makes the insert LEFT JOIN dbo.attr. Only article 2,
            // which has an attr row, passes, leaving Lieferant 6 with 4.
            var attribut = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.IstNichtNull, "attr_key_agru", null);
            erzeuger = Fuelle(parameter, Vorgang("2026-03-01", "2026-03-31"), ebenen, attribut);
            Assert.Contains("LEFT JOIN dbo.attr", erzeuger.LiesInsertStatement());
            Assert.Equal("182,6,4", Zeilen(Lies(parameter, $"SELECT * FROM [{erzeuger.LiesNamenDerTemporaerenTabelle()}]")));
        }

        [Fact]
        public void ErgebnistabelleMitMonatsfrequenzFuellen()
        {
            var parameter = _Datenbank.Fuer(184);
            Buchung(parameter, 1, 1, 5, "2026-02-10 10:00:00", 2);
            // The flag only exists on the concrete Auswertungsvorgang, hence the cast.
            var vorgang = (Auswertungsvorgang)Vorgang("2026-02-01", "2026-03-31");
            vorgang.VorgangMonatsfrequenz = true;
            var erzeuger = Fuelle(parameter, vorgang, Ebenen(GruppierungsebeneTyp.Jahr, GruppierungsebeneTyp.MonatFrequenz));
            // The Jahr and MonatFrequenz values expected here are not the posting's own year and
            // month, so the flag changes how these two columns are derived. The quantity 2 passes
            // through unchanged.
            Assert.Equal("2027,3,2", Zeilen(Lies(parameter, $"SELECT * FROM [{erzeuger.LiesNamenDerTemporaerenTabelle()}]")));
        }

        [Fact]
        public void AuswertungsdatenLesen()
        {
            var parameter = _Datenbank.Fuer(185);
            Datenbank.Sql(parameter, "INSERT INTO dbo.trmk (trmk_mandant, trmk_trademark, trmk_bez) VALUES (185, 'T1', 'Marke eins')");
            Datenbank.Sql(parameter, "INSERT INTO dbo.prlp (prlp_mandant, prlp_key_prlp, prlp_preis) VALUES (185, 1, 50)");
            Datenbank.Sql(parameter, "INSERT INTO dbo.agru (agru_mandant, agru_key_agru, agru_anr, agru_warengrp, agru_key_lief) VALUES (185, 1, 'A-1', '100', 5), (185, 2, 'A-2', '100', 5)");
            // Article 1 totals 2 + 3 = 5 over its two variants, and article 2 totals 4, all in
            // Preislage 1.
            Buchung(parameter, 1, 1, 5, "2026-03-05 10:00:00", 2, prlp: 1);
            Buchung(parameter, 1, 2, 5, "2026-03-06 10:00:00", 3, prlp: 1);
            Buchung(parameter, 2, 1, 5, "2026-03-07 10:00:00", 4, prlp: 1);
            var vorgang = Vorgang("2026-03-01", "2026-03-31");
            var ebenen = Ebenen(GruppierungsebeneTyp.Mandant, GruppierungsebeneTyp.Agru, GruppierungsebeneTyp.Handelsmarke, GruppierungsebeneTyp.Preislage);
            var erzeuger = Fuelle(parameter, vorgang, ebenen);

            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "data_mandant", 185);
            // Sorting by article key descending with a row limit of 1 leaves article 2. "agru_anr"
            // is requested as an extra column.
            erzeuger.SetzeSelectStatement(parameter, new[] { vorgang }, ebenen, filter, erzeuger.LiesNamenDerTemporaerenTabelle(), "data_key_agru DESC", "agru_anr", 1);
            var select = erzeuger.LiesSelectStatement();
            // The GROUP BY part must list plain column expressions without aliases.
            Assert.DoesNotContain(" AS ", select.Substring(select.IndexOf("GROUP BY")));
            var zeile = Lies(parameter, select, erzeuger.LiesSelectStatementParameter()).Rows.Cast<DataRow>().Single();
            // Numeric columns are converted to int before comparing, since their database types
            // can differ. Strings are compared as they are.
            Assert.Equal(new object[] { 2, "Marke eins", "A-2", 4 }, new[] { zeile["data_key_agru"], zeile["trmk_bez"], zeile["agru_anr"], zeile["data_best_menge0"] }.Select(x => x is string ? x : Convert.ToInt32(x)));
            // The Preislage column reads as text that begins with "bis 50".
            Assert.StartsWith("bis 50", (string)zeile["prlp_preis"]);

            // A hand-made table with only season keys shows that a select with no runs returns
            // each key together with its sais number and name.
            Datenbank.Sql(parameter, "CREATE TABLE dbo.[ZZZ_Saison] (data_mandant INT, data_key_saison_agru SMALLINT, data_key_saison_dispo SMALLINT)");
            Datenbank.Sql(parameter, "INSERT INTO dbo.[ZZZ_Saison] VALUES (185, 1, 2)");
            Datenbank.Sql(parameter, "INSERT INTO dbo.sais (sais_mandant, sais_key_saison, sais_saison, sais_bez) VALUES (185, 1, 1, 'Sommer'), (185, 2, 2, 'Winter')");
            erzeuger.SetzeSelectStatement(parameter, new List<IAuswertungsvorgang>(), Ebenen(GruppierungsebeneTyp.SaisonAgru, GruppierungsebeneTyp.DispoSaison), _KeinFilter, "ZZZ_Saison", null, null, null);
            Assert.Equal("1,2,1,Sommer,2,Winter", Zeilen(Lies(parameter, erzeuger.LiesSelectStatement(), erzeuger.LiesSelectStatementParameter())));
        }

        [Fact]
        public void AuswertungsdatenMitGroesseBestandKleinerNullLesen()
        {
            var parameter = _Datenbank.Fuer(186);
            // For article 1, variant 1, position 2 sums to -2. For article 2, variant 1, the rows
            // 1 and -1 of the same position sum to 0. The expected single row 186,1,1 matches a
            // filter on the summed stock per size being below zero.
            Datenbank.Sql(parameter, "CREATE TABLE dbo.[ZZZ_Bestand] (data_mandant INT, data_key_agru INT, data_key_aaus INT, data_pos_ref INT, data_BLK_B_Menge INT)");
            Datenbank.Sql(parameter, "INSERT INTO dbo.[ZZZ_Bestand] VALUES (186, 1, 1, 1, 5), (186, 1, 1, 2, -2), (186, 1, 2, 1, 3), (186, 2, 1, 1, 1), (186, 2, 1, 1, -1)");
            var erzeuger = new SqlErzeuger();
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "data_mandant", 186);
            filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "bestandKleinerNull", 1));
            erzeuger.SetzeSelectStatement(parameter, new List<IAuswertungsvorgang>(), Ebenen(GruppierungsebeneTyp.Mandant, GruppierungsebeneTyp.Agru, GruppierungsebeneTyp.Aaus), filter, "ZZZ_Bestand", null, null, null);
            Assert.Equal("186,1,1", Zeilen(Lies(parameter, erzeuger.LiesSelectStatement(), erzeuger.LiesSelectStatementParameter())));
        }

        [Fact]
        public void LimitplanJoinsJedePlanzeileNachEbenenwert()
        {
            var parameter = _Datenbank.Fuer(187);
            // Article 5 variant 1 gets 2, article 6 variant 1 gets 3, and article 7 variant 2 gets
            // 4.
            Buchung(parameter, 5, 1, 5, "2026-03-05 10:00:00", 2);
            Buchung(parameter, 6, 1, 5, "2026-03-05 10:00:00", 3);
            Buchung(parameter, 7, 2, 5, "2026-03-05 10:00:00", 4);
            Datenbank.Sql(parameter, "INSERT INTO dbo.lims (lims_mandant, lims_key_limk, lims_key_lims, lims_lfdnr, lims_key_wert_ebene1, lims_key_wert_ebene2) " +
                                     "VALUES (187, 1, 1, 1, 5, NULL), (187, 1, 1, 2, -1, NULL), (187, 1, 1, 3, 9, NULL), (187, 1, 1, 4, -1, 2)");
            var vorgang = Vorgang("2026-03-01", "2026-03-31");
            var ebenen = Ebenen(GruppierungsebeneTyp.Mandant, GruppierungsebeneTyp.Agru, GruppierungsebeneTyp.Aaus);
            var erzeuger = Fuelle(parameter, vorgang, ebenen);

            // Setting Planebenen makes the select join the plan rows of dbo.lims to the level
            // values.
            erzeuger.Planebenen = ebenen;
            erzeuger.SetzeSelectStatement(parameter, new[] { vorgang }, ebenen, new List<Filterkriterium>(), erzeuger.LiesNamenDerTemporaerenTabelle(), "lims_lfdnr, data_key_agru", null, null);
            var zeilen = Lies(parameter, erzeuger.LiesSelectStatement(), erzeuger.LiesSelectStatementParameter()).Rows.Cast<DataRow>();
            // Plan row 1 (value 5) joins article 5 only. Row 2 (-1) joins articles 6 and 7 but not
            // 5, which row 1 names. Row 3 (value 9, no data) is kept with empty columns. Row 4 (-1
            // with second value 2) joins only variant 2, which is article 7.
            Assert.Equal("1:5:2 2:6:3 2:7:4 3:: 4:7:4", string.Join(" ", zeilen.Select(x => $"{x["lims_lfdnr"]}:{x["data_key_agru"]}:{x["data_best_menge0"]}")));
        }

        [Fact]
        public void ListendefinitionenDerArtikelliste()
        {
            var parameter = _Datenbank.Fuer(188);
            // Mandant 188 has active rows for keys 3 and 3 and an inactive one for key 1. The row
            // for key 4 belongs to Mandant 190.
            Datenbank.Sql(parameter, "INSERT INTO dbo.mapl (mapl_mandant, mapl_key_mkto, mapl_key_agru, mapl_key_aaus, mapl_aktiv) VALUES (188, 3, 1, 1, 1), (188, 1, 1, 1, 0), (188, 3, 2, 1, 1), (190, 4, 1, 1, 1)");
            var ermittler = new DefinitionenErmittler();
            var artikelliste = ermittler.ErmittleDefinitionenFuerBilderliste(parameter, "ART", true);
            // Keys 1 and 3 come back, the inactive one included, with Reihenfolge 1 and 2. Key 4
            // of the other Mandant does not.
            Assert.Equal(new[] { "1:1", "3:2" }, artikelliste.Select(x => x.Key + ":" + x.Value.Reihenfolge));
            Assert.Empty(ermittler.ErmittleDefinitionenFuerBilderliste(parameter, "BL", false));
        }

        [Fact]
        public void MarktplaetzeDerArtikelvarianten()
        {
            var parameter = _Datenbank.Fuer(189);
            var service = new MaplImplementation();
            // A row with identical keys under Mandant 190 must not clash with or show up among
            // Mandant 189's rows.
            Datenbank.Sql(parameter, "INSERT INTO dbo.mapl (mapl_mandant, mapl_key_mkto, mapl_key_agru, mapl_key_aaus, mapl_aktiv) VALUES (190, 1, 10, 1, 1)");
            Assert.False(service.SpeichereListe(parameter, new List<Mapl>
            {
                new Mapl { mapl_key_mkto = 1, mapl_key_agru = 10, mapl_key_aaus = 1, mapl_aktiv = true, Status = ElementStatus.Neu },
                new Mapl { mapl_key_mkto = 2, mapl_key_agru = 10, mapl_key_aaus = 1, mapl_aktiv = false, Status = ElementStatus.Neu },
                new Mapl { mapl_key_mkto = 1, mapl_key_agru = 11, mapl_key_aaus = 2, mapl_aktiv = true, Status = ElementStatus.Neu }
            }).HatFehler());
            // Rows are sorted as strings, so the comparison does not depend on the order the
            // service returns.
            Func<IEnumerable<Mapl>, string> schluessel = liste => string.Join(" ", liste.Select(x => $"{x.mapl_mandant}/{x.mapl_key_mkto}/{x.mapl_key_agru}/{x.mapl_key_aaus}").OrderBy(x => x));

            // The saved rows carry Mandant 189 from the parameter, although the Mapl objects set
            // none.
            Assert.Equal("189/1/10/1 189/1/11/2 189/2/10/1", schluessel(service.HoleAlle(parameter)));
            // Active and inactive rows of article 10, variant 1 are both returned. The active-only
            // query on the next line drops marketplace 2.
            Assert.Equal("189/1/10/1 189/2/10/1", schluessel(service.HoleAlleMaplAktivUndNichtAktiv(parameter, 10, 1)));
            Assert.Equal("189/1/10/1 189/1/11/2", schluessel(service.HoleAktiveMarktplaetzeFuerDieArtikel(parameter, "ART", "mapl", new List<int> { 10, 11 })));
            Assert.Equal("189/1/11/2", schluessel(service.HoleAlleAktiveMaplsFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "mapl_key_agru", 11))));
        }
        /// <summary>
        /// An empty filter list shared by all tests that want no filter.
        /// </summary>
        private static readonly List<Filterkriterium> _KeinFilter = new List<Filterkriterium>();

        /// <summary>
        /// Bucht Mengen (eine außerhalb des März 2026, eine beim nächsten Mandanten) und führt eine Auswertung über den März nach den Ebenen aus; gibt die Ebenen zurück.
        /// </summary>
        private List<Auswertungsgruppierungsebene> Fuehre(ServerParameter parameter, AuswertungsDurchfuehrer durchfuehrer, List<IAuswertungsvorgang> vorgaenge, params GruppierungsebeneTyp[] typen)
        {
            // The extra Mandant, here parameter.Mandant + 1, must not be used by another test. The
            // run adds its Vorgang to the caller's list, and the returned list can gain levels
            // from the run itself.
            Buchung(parameter, 1, 1, 5, "2026-03-05 10:00:00", 2);
            Buchung(parameter, 2, 1, 6, "2026-03-06 10:00:00", 4);
            Buchung(parameter, 2, 1, 6, "2026-04-06 10:00:00", 8);
            Buchung(_Datenbank.Fuer(parameter.Mandant + 1), 1, 1, 5, "2026-03-05 10:00:00", 100);
            vorgaenge.Add(Vorgang("2026-03-01", "2026-03-31"));
            var ebenen = Ebenen(typen);
            durchfuehrer.FuehreDieAuswertungDurch(parameter, vorgaenge, ebenen, _KeinFilter, "Test");
            return ebenen;
        }

        [Fact]
        public void AuswertungDurchfuehren()
        {
            var parameter = _Datenbank.Fuer(191);
            var durchfuehrer = new AuswertungsDurchfuehrer();
            var vorgaenge = new List<IAuswertungsvorgang>();
            var ebenen = Fuehre(parameter, durchfuehrer, vorgaenge, GruppierungsebeneTyp.Lieferant);
            var erste = durchfuehrer.Tabellenname;
            Assert.Matches("^ZZZ_Test[0-9a-f]{32}$", erste);
            // The run appended MandantenNr to the caller's level list.
            Assert.Equal(new[] { GruppierungsebeneTyp.Lieferant, GruppierungsebeneTyp.MandantenNr }, ebenen.Select(x => x.EbenenTyp).ToArray());
            // Lieferant 5 sums to 2 and Lieferant 6 to 4; the posting outside the period and the
            // other Mandant's 100 are not counted.
            Assert.Equal("5,191,2 6,191,4", Zeilen(Lies(parameter, $"SELECT * FROM [{erste}] ORDER BY data_key_lief")));

            // A second run with the same objects creates a new table name. It does not append
            // MandantenNr a second time.
            durchfuehrer.FuehreDieAuswertungDurch(parameter, vorgaenge, ebenen, _KeinFilter, "Test");
            Assert.NotEqual(erste, durchfuehrer.Tabellenname);
            Assert.Equal(2, ebenen.Count);
        }

        [Fact]
        public void AuswertungLesenUndLoeschen()
        {
            var parameter = _Datenbank.Fuer(193);
            Datenbank.Sql(parameter, "INSERT INTO dbo.lief (lief_mandant, lief_key_lief, lief_lief, lief_kurz) VALUES (193, 5, 50, 'Fünf'), (193, 6, 60, 'Sechs')");
            var durchfuehrer = new AuswertungsDurchfuehrer();
            // Deleting before any run must not throw.
            durchfuehrer.LoescheTemporaereTabelle();
            var vorgaenge = new List<IAuswertungsvorgang>();
            var ebenen = Fuehre(parameter, durchfuehrer, vorgaenge, GruppierungsebeneTyp.Lieferant);
            var name = durchfuehrer.Tabellenname;

            var tabelle = new DataTable();
            // Sorting descending with a row limit of 1 leaves Lieferant 6, joined to lief_lief 60
            // and lief_kurz "Sechs".
            tabelle.Load(durchfuehrer.HoleDaten(parameter, vorgaenge, ebenen, _KeinFilter, name, "data_key_lief DESC", 1));
            Assert.Equal("6,193,60,Sechs,4", Zeilen(tabelle));

            durchfuehrer.LoescheTemporaereTabelle();
            Assert.ThrowsAny<Exception>(() => Lies(parameter, $"SELECT * FROM [{name}]"));
        }

        [Fact]
        public void AuswertungOhneNamenVorgaengeFilterOderTabelleWirdAbgelehnt()
        {
            var durchfuehrer = new AuswertungsDurchfuehrer();
            var parameter = _Datenbank.Fuer(195);
            var vorgaenge = new List<IAuswertungsvorgang> { Vorgang("2026-03-01", "2026-03-31") };
            // Each precondition is checked before any SQL runs: an empty name, an empty run list,
            // a null filter list and a missing table name.
            Assert.Equal("Auswertungsname ist nicht angegeben", Assert.Throws<ArgumentException>(() => durchfuehrer.FuehreDieAuswertungDurch(parameter, vorgaenge, Ebenen(), _KeinFilter, "")).Message);
            Assert.Equal("Vorgangsliste ist leer", Assert.Throws<ArgumentException>(() => durchfuehrer.FuehreDieAuswertungDurch(parameter, new List<IAuswertungsvorgang>(), Ebenen(), _KeinFilter, "Test")).Message);
            Assert.Throws<ArgumentNullException>(() => durchfuehrer.FuehreDieAuswertungDurch(parameter, vorgaenge, Ebenen(), null, "Test"));
            Assert.Equal("Tabellenname ist nicht angegeben", Assert.Throws<ArgumentException>(() => durchfuehrer.HoleDaten(parameter, vorgaenge, Ebenen(), _KeinFilter, null, null)).Message);
        }

        [Fact]
        public void BilderlisteErstellen()
        {
            var parameter = _Datenbank.Fuer(196);
            // Quantities 2 and 3 fall into the two periods, while 7 and the other Mandant's 100
            // fall outside.
            Buchung(parameter, 1, 1, 5, "2026-03-05 10:00:00", 2);
            Buchung(parameter, 1, 1, 5, "2026-04-05 10:00:00", 3);
            Buchung(parameter, 1, 1, 5, "2026-05-05 10:00:00", 7);
            Buchung(_Datenbank.Fuer(197), 1, 1, 5, "2026-03-05 10:00:00", 100);
            var durchfuehrer = new AuswertungsDurchfuehrer();
            var zeitraeume = new List<IZeitraum> { new Zeitraum { Von = new DateTime(2026, 3, 1), Bis = new DateTime(2026, 3, 31) }, new Zeitraum { Von = new DateTime(2026, 4, 1), Bis = new DateTime(2026, 4, 30) } };
            new Auswertung.Bilderliste(durchfuehrer).ErstelleAuswertung(parameter, zeitraeume, _KeinFilter);
            Assert.StartsWith("ZZZ_Bilderliste", durchfuehrer.Tabellenname);
            // Two rows are expected. One carries 2 and 3 in the first pair of quantity columns and
            // the other in the second pair.
            Assert.Equal("196,1,1,0,0,2,3,, 196,1,1,0,0,,,2,3", Zeilen(Lies(parameter, $"SELECT * FROM [{durchfuehrer.Tabellenname}] ORDER BY data_best_menge0 DESC")));
        }

        [Fact]
        public void AuswertungsdatenAlsZeilenHolen()
        {
            var parameter = _Datenbank.Fuer(198);
            // Variant prices 30 and 45.5 are fed into the extra select list as VkIstNetto.
            Datenbank.Sql(parameter, "INSERT INTO dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_farbe, aaus_vkpreis) VALUES (198, 1, 1, '001', 30), (198, 2, 1, '001', 45.5)");
            var durchfuehrer = new AuswertungsDurchfuehrer();
            var vorgaenge = new List<IAuswertungsvorgang>();
            var ebenen = Fuehre(parameter, durchfuehrer, vorgaenge, GruppierungsebeneTyp.Agru, GruppierungsebeneTyp.Aaus);
            var optionen = new AuswertungsOptionenService().ErmittleAuswertungsOptionen(parameter);

            // Sorting by article key descending with a row limit of 1 leaves article 2. There
            // Rohertrag equals VkIstNetto, as no purchase value is supplied.
            var zeilen = durchfuehrer.HoleAuswertungsdaten<BLBestand>(parameter, vorgaenge, ebenen, _KeinFilter, "data_key_agru DESC", new List<int>(), "aaus_vkpreis AS VkIstNetto", _KeinFilter, "BL", 1, optionen);
            Assert.Equal(new[] { 45.5m, 45.5m }, new[] { zeilen.Single().VkIstNetto, zeilen.Single().Rohertrag });
            // Asking for the base type Auswertungsdaten raises NotSupportedException.
            Assert.Throws<NotSupportedException>(() => durchfuehrer.HoleAuswertungsdaten<Auswertungsdaten>(parameter, vorgaenge, ebenen, _KeinFilter, null, null, null, _KeinFilter, "BL", null, optionen));

            Datenbank.Sql(parameter, "INSERT INTO dbo.agru (agru_mandant, agru_key_agru, agru_warengrp, agru_key_lief) VALUES (198, 1, '100', 5), (198, 2, '100', 6)");
            Datenbank.Sql(parameter, "INSERT INTO dbo.bpag (bpag_mandant, bpag_key_fili, bpag_key_agru, bpag_key_aaus, bpag_menge, bpag_liefzeit) VALUES (198, 1, 2, 1, 5, '2099-05-01'), (198, 1, 2, 2, 5, '2099-06-01')");
            // The constructor with an explicit SqlErzeuger, AbfragenAusfuehrer and factory is
            // checked. Calling Fuehre again posts the same quantities a second time, which does
            // not change the number of article/variant groups.
            var ueberErzeuger = new AuswertungsDurchfuehrer(new SqlErzeuger(), new AbfragenAusfuehrer(), _Fabrik);
            vorgaenge.Clear();
            ebenen = Fuehre(parameter, ueberErzeuger, vorgaenge, GruppierungsebeneTyp.Agru, GruppierungsebeneTyp.Aaus);
            // Two rows match the two article/variant groups with postings in the period. The
            // second bpag variant adds no row.
            Assert.Equal(2, ueberErzeuger.HoleAuswertungsdaten<BLBestand>(parameter, vorgaenge, ebenen, _KeinFilter, null, new List<int>(), "agru_key_agru, bpag_liefzeit", _KeinFilter, "BL", null, optionen).Count);
        }

        [Fact]
        public void AuswertungsoptionenErmitteln()
        {
            var parameter = _Datenbank.Fuer(200);
            var optionen = new AuswertungsOptionenService().ErmittleAuswertungsOptionen(parameter);
            // Without opti rows the defaults are Berechnungsart 2, net purchase values used, and
            // the rest switched off.
            Assert.Equal(new object[] { 2, true, false, false, false, "", null },
                new object[] { optionen.BerechnungsArtDerKennzahlen, optionen.WirdDerEkNettoBenutzt, optionen.WirdDerVkNettoBenutzt, optionen.WirdReduzierungenVomVkSollBerechnet, optionen.WirdRohertragProzentVonVkNettoBerechnet, optionen.Artikelformat, optionen.KalkulationsBerechnungsArt });

            // The seeded option values switch every boolean, set Berechnungsart 3, Artikelformat
            // "AAA" and KalkulationsBerechnungsArt VkDurchEk.
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (200, 29, '0'), (200, 31, '0'), (200, 114, '3'), (200, 116, '1'), (200, 58, '1'), (200, 189, 'AAA'), (200, 26, '0')");
            var service = new AuswertungsOptionenService();
            optionen = service.ErmittleAuswertungsOptionen(parameter);
            Assert.Equal(new object[] { 3, false, true, true, true, "AAA", KalkulationsBerechnungsart.VkDurchEk },
                new object[] { optionen.BerechnungsArtDerKennzahlen, optionen.WirdDerEkNettoBenutzt, optionen.WirdDerVkNettoBenutzt, optionen.WirdReduzierungenVomVkSollBerechnet, optionen.WirdRohertragProzentVonVkNettoBerechnet, optionen.Artikelformat, optionen.KalkulationsBerechnungsArt });
            // Netto purchase with Brutto sale gives 2 and Brutto with Brutto gives 4. Unbekannt
            // behaves like Brutto, matching the mapping checked on the last lines.
            Assert.Equal(new[] { 4, 2, 2, 4 }, new[]
            {
                service.ErmittleAuswertungsOptionen(parameter, BruttoNettoEnum.Unbekannt, BruttoNettoEnum.Unbekannt).BerechnungsArtDerKennzahlen,
                service.ErmittleAuswertungsOptionen(parameter, BruttoNettoEnum.Netto, BruttoNettoEnum.Brutto).BerechnungsArtDerKennzahlen,
                service.ErmittleAuswertungsOptionen(parameter, BruttoNettoEnum.Netto, BruttoNettoEnum.Unbekannt).BerechnungsArtDerKennzahlen,
                service.ErmittleAuswertungsOptionen(parameter, BruttoNettoEnum.Brutto, BruttoNettoEnum.Brutto).BerechnungsArtDerKennzahlen
            });
            // An explicit value is passed back unchanged, while the call without one reads the
            // stored 3.
            Assert.Equal(new[] { 4, 3 }, new[] { service.LeseBerechnungsArtDerKennzahlenAus(parameter, 4), service.LeseBerechnungsArtDerKennzahlenAus(parameter) });
            // The same call gives 3 on the service that already read Mandant 200's options, but 2
            // on a fresh one, so the result depends on state kept from an earlier call.
            var neu = new[] { service, new AuswertungsOptionenService() }.Select(x => { var o = new AuswertungsOptionen { BerechnungsArtDerKennzahlen = 1 }; x.BerechneEkUndVkNeu(o, 0); return o; }).ToList();
            Assert.Equal(new object[] { 3, false, true, 2 }, new object[] { neu[0].BerechnungsArtDerKennzahlen, neu[0].WirdDerEkNettoBenutzt, neu[0].WirdDerVkNettoBenutzt, neu[1].BerechnungsArtDerKennzahlen });
            // Berechnungsart 1 uses net purchase and sale values, 2 only net purchase, 3 only net
            // sale, and 4 neither.
            Assert.Equal(new[] { true, true, false, false }, new[] { 1, 2, 3, 4 }.Select(service.WirdDerNettoEkBenutzt).ToArray());
            Assert.Equal(new[] { true, false, true, false }, new[] { 1, 2, 3, 4 }.Select(service.WirdDerNettoVkBenutzt).ToArray());
        }

        [Fact]
        public void KennzahlenBerechnen()
        {
            var parameter = _Datenbank.Fuer(201);
            var berechner = new AuswertungsdatenBerechner(parameter);
            // With the default Berechnungsart 2 (net purchase, gross sale), Kalkulation 119 / 50 =
            // 2.38 rounds to 2.4. Rohertrag is 80 - 50 = 30, and RohertragProzent is 30 / 95.2,
            // about 31.5. ReduWertProzent is 23.8 / 119 = 20, and AvgVkNetto is 100 / 2 = 50.
            var daten = new Auswertungsdaten { EkNetto = 50, EkBrutto = 59.5m, VkSollChargeNetto = 100, VkSollChargeBrutto = 119, VkIstNetto = 80, VkIstBrutto = 95.2m, VkAktBrutto = 119, ReduWertBrutto = 23.8m, Menge = 2 };
            berechner.SetzeBerechneteWerteIn(daten, AuswertungsvorgangTyp.Artikelkarte);
            berechner.RundeAuswertungsdaten(daten);
            Assert.Equal(new[] { 2.4m, 58.0m, 24m, 20.0m, 30m, 31.5m, 59.5m, 50m, 38m },
                new[] { daten.Kalkulation, daten.Spanne, daten.ReduWert, daten.ReduWertProzent, daten.Rohertrag, daten.RohertragProzent, daten.AvgVkBrutto, daten.AvgVkNetto, daten.Rohgewinn });

            var netto = new Auswertungsdaten { EkNetto = 50, VkSollChargeNetto = 100, VkIstNetto = 80, VkIstBrutto = 95.2m };
            // With Berechnungsart 1 and this run kind, Kalkulation uses the actual sale price, 80
            // / 50 = 1.6, and RohertragProzent is 30 / 80 = 37.5.
            berechner.SetzeBerechneteWerteIn(netto, AuswertungsvorgangTyp.IstAneinanderreihung, 1);
            Assert.Equal(new[] { 1.6m, 37.5m }, new[] { netto.Kalkulation, netto.RohertragProzent });
            // 119 less 19 % tax gives 100, and 100 / 50 gives a Soll-Kalkulation of 2.
            Assert.Equal(2m, berechner.BerechneSollKalkulationAnhandMwst(50, 59.5m, 119, 19, new AuswertungsOptionen { WirdDerEkNettoBenutzt = true, WirdDerVkNettoBenutzt = true }));
            // ArtikelVarianteZeitraum is not a supported run kind here and raises
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => berechner.SetzeBerechneteWerteIn(new Auswertungsdaten(), AuswertungsvorgangTyp.ArtikelVarianteZeitraum));

            // Differences are percentages of the second argument: Menge (10 - 8) / 8 gives 25, and
            // VkIstNetto (0 - 50) / 50 gives -100. Kalkulation is a plain difference, 2.5 - 2 =
            // 0.5. With a zero base, EkNetto 200 gives 20000.
            var differenz = berechner.BerechneDifferenzen(new Auswertungsdaten { Menge = 10, EkNetto = 200, Kalkulation = 2.5m }, new Auswertungsdaten { Menge = 8, Kalkulation = 2, VkIstNetto = 50, AnzahlArtikel = 4 });
            Assert.Equal(new[] { 25m, 20000m, 0.5m, -100m, -100m }, new[] { differenz.Menge, differenz.EkNetto, differenz.Kalkulation, differenz.VkIstNetto, differenz.AnzahlArtikel });
            // A null first argument yields Kalkulation 0.
            Assert.Equal(0, berechner.BerechneDifferenzen(null, daten).Kalkulation);
        }

        [Fact]
        public void ObjektFabrikUndImportdatei()
        {
            // IMwstService is mapped to MwstImplementation, while IOptiService raises
            // NotSupportedException.
            Assert.IsType<MwstImplementation>(ObjektFabrik.Erzeuge<IMwstService>());
            Assert.Throws<NotSupportedException>(() => ObjektFabrik.Erzeuge<IOptiService>());
            Assert.Equal(new[] { ReduzierungsBerechnung.UrsprünglichenVkSollNutzen, ReduzierungsBerechnung.VkSollReduzierenUmReduktionspreis },
                new[] { false, true }.Select(x => ObjektFabrik.ErmittleReduzierungsberechnung(new AuswertungsOptionen { WirdReduzierungenVomVkSollBerechnet = x })).ToArray());

            // A real temporary file is opened through the import stream provider and deleted
            // afterwards, so the later call on the same path hits a missing file.
            var datei = Path.GetTempFileName();
            File.WriteAllText(datei, "Zeile 1");
            var bereitsteller = ObjektFabrik.Erzeuge<EDI.IImportStreamBereitsteller>();
            using (var leser = bereitsteller.OeffneDatei(datei))
            {
                Assert.Equal("Zeile 1", leser.ReadToEnd());
            }
            File.Delete(datei);
            // An empty name raises ArgumentException, and a missing file raises
            // FileNotFoundException with the provider's own message.
            Assert.Equal("Der Dateiname Wurde Nicht Angegeben", Assert.Throws<ArgumentException>(() => bereitsteller.OeffneDatei("")).Message);
            Assert.Equal("Die Datei Ist Nicht Vorhanden", Assert.Throws<FileNotFoundException>(() => bereitsteller.OeffneDatei(datei)).Message);
        }
    }
}
