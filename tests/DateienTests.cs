/*
 * Runs the easy@limit file handling, the workbook filler and several data services against the
 * shared Datenbank fixture. Helpers write options straight into dbo.opti and build a small
 * workbook with the Open XML SDK. The workbook is read back cell by cell as text, so the
 * assertions compare plain strings. Each test picks its own Mandant through Fuer, so rows written
 * by one test never show up in another test's reads of the same database file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Artikelverwaltung;
using GlobaleDefinitionen.Auswertung;
using Implementationen.Auswertung;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Dateien und Excel: die easy@limit-Dateien im Temp-Verzeichnis, das Füllen einer easy@limit-Mappe, der Transferpfad,
    /// dazu die Mailkonten, die Spaltendefinitionen und die einfachen Tabellen. Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class DateienTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// xUnit hands every test of this class the same fixture instance, so all tests share one
        /// database file and are kept apart only by their Mandant number.
        /// </summary>
        private readonly Datenbank _Datenbank;

        public DateienTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        /// <summary>
        /// Creates a new folder under the temp path and returns its full path; the GUID in "N"
        /// format (32 hex digits) gives each call a distinct name.
        /// </summary>
        private static string Ordner()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ipos-dateien-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>
        /// Inserts one option row for the parameter's Mandant; the value is placed into the SQL
        /// text between single quotes, so it must not contain a quote itself.
        /// </summary>
        private static void Option(ServerParameter parameter, int option, string wert)
        {
            Datenbank.Sql(parameter, $"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES ({parameter.Mandant}, {option}, '{wert}')");
        }

        [Fact]
        public void EasyLimitDateienWerdenInsTempVerzeichnisKopiertUndGeloescht()
        {
            var parameter = _Datenbank.Fuer(202);
            var ipos = Ordner();
            // The IPOS base directory option points at the new folder; the copy looks for the
            // template pair in its "other" subfolder.
            Option(parameter, (int)OptiNummer.IPOS_EXE_Pfad, ipos);
            Directory.CreateDirectory(Path.Combine(ipos, "other"));
            File.WriteAllText(Path.Combine(ipos, "other", "easy@limit 2.1 IPOS.xlsm"), "mappe");
            File.WriteAllText(Path.Combine(ipos, "other", "easy@limit 2.1 IPOS.json"), "{}");

            // The copy's path is read from ELDateiName on the instance that did the copy, and the
            // later delete is called on that same instance.
            var operationen = new ELDateiOperationen();
            Assert.False(operationen.KopiereEasyLimitDateien(parameter).HatFehler());
            var kopie = operationen.ELDateiName;
            // The JSON copy sits next to the workbook copy under the same name; only the extension
            // differs.
            var json = Path.ChangeExtension(kopie, ".json");
            // Path.GetTempPath ends with a separator while GetDirectoryName does not, hence the
            // TrimEnd before comparing.
            Assert.Equal(Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar), Path.GetDirectoryName(kopie));
            // The copy keeps the template's base name and gets 36 characters of hex digits and
            // dashes appended directly, e.g. a GUID in 8-4-4-4-12 form, so repeated copies do not
            // collide.
            Assert.Matches(@"^easy@limit 2\.1 IPOS[0-9a-f-]{36}\.xlsm$", Path.GetFileName(kopie));
            // Comparing the contents proves the files were copied from the templates and not
            // created empty.
            Assert.Equal(new[] { "mappe", "{}" }, new[] { File.ReadAllText(kopie), File.ReadAllText(json) });

            Assert.False(operationen.LoescheEasyLimitDateienImTempVerzeichnis(parameter).HatFehler());
            Assert.False(File.Exists(kopie) || File.Exists(json));
        }

        [Fact]
        public void EasyLimitDateienMeldenFehlendeOptionOrdnerUndVorlage()
        {
            // Three Mandanten for three failure points: 203 has no base directory option, 204
            // points at a folder without an "other" subfolder, 205 at a base folder whose "other"
            // subfolder exists but holds no templates.
            var ohneOption = _Datenbank.Fuer(203);
            var ohneOrdner = _Datenbank.Fuer(204);
            var ohneVorlage = _Datenbank.Fuer(205);
            var ipos = Ordner();
            Option(ohneOrdner, (int)OptiNummer.IPOS_EXE_Pfad, ipos);
            // GetDirectoryName of the created "other" folder returns its parent, so the option
            // names that parent and the copy reaches the file step before it fails.
            Option(ohneVorlage, (int)OptiNummer.IPOS_EXE_Pfad, Path.GetDirectoryName(Directory.CreateDirectory(Path.Combine(Ordner(), "other")).FullName));

            // Single also asserts that exactly one error message is reported for each case.
            string Meldung(ServerParameter parameter) => new ELDateiOperationen().KopiereEasyLimitDateien(parameter).Fehlermeldungen.Single().Fehlermeldung;
            Assert.Equal("Das IPOS-Basisverzeichnis ist nicht in den Optionen eingetragen.", Meldung(ohneOption));
            Assert.Equal("Das Verzeichnis mit den easy@limit-Dateien ist nicht vorhanden.", Meldung(ohneOrdner));
            Assert.Equal("Fehler beim Kopieren der easy@limit-Dateien ins Temp-Verzeichnis.", Meldung(ohneVorlage));
            // A null parameter is reported as an error message instead of an exception.
            Assert.Equal("Keine Serverparameter uebergeben.", Meldung(null));
            Assert.Equal(FehlerNummer.Unbekannt, new ELDateiOperationen().LoescheEasyLimitDateienImTempVerzeichnis(null).Fehlermeldungen.Single().Fehlernummer);
        }

        /// <summary>
        /// Answers both interfaces with one object: WarengruAnalyseWertZuSpalte returns the
        /// instance itself. Header values go to B1-B7, limit values to rows 10-20 in the column
        /// that LimitSpalte gives for the Warengruppe, and analysis values to columns A-F from
        /// StartZeileAnalyseBlatt on.
        /// </summary>
        private class Konfiguration : IELExcelKonfiguration, IELWarengruAnalyseWertZuSpalte
        {
            public string ExcelDatei { get; set; }
            /// <summary>
            /// Matches the sheet name Vorlage creates; one test overrides it with a sheet that does
            /// not exist.
            /// </summary>
            public string LimitBlatt { get; set; } = "Limit";
            public ELLimitKopfZuZelle LimitKopfZuZelle { get; } = new ELLimitKopfZuZelle { LimitName = "B1", LimitSaison = "B2", LimitDatum = "B3", LimitIstUmsatzVJ = "B4", LimitPlanUmsatzEntwicklung = "B5", LimitPlanUmsatz = "B6", LimitSaisonAnteil = "B7" };
            public ELLimitWertZuZeile LimitWertZuZeile { get; } = new ELLimitWertZuZeile { UmsatzVkIstBrutto = 10, AnteilStandardwareZumVkUmsatz = 11, Preisverlust = 12, PreisverlustPlansaisonInProzent = 13, WeEkNetto = 14, WeVkBrutto = 15, KalkulationPlansaisonInProzent = 16, LagerbestandsaenderungInProzent = 17, VororderInProzent = 18, DurchschnittsVk = 19, Sortimentsgroesse = 20 };
            /// <summary>
            /// DOB allows at most 2 analysis rows although Daten supplies four; HAKA is configured,
            /// but the template has no HAKA sheet and Daten has no HAKA rows.
            /// </summary>
            public IList<ELWgruKonfiguration> WgruKonfiguration { get; } = new List<ELWgruKonfiguration> { new ELWgruKonfiguration { Warengruppe = "DOB", AnalyseBlattname = "DOB", AnalyseMaxZeilen = 2 }, new ELWgruKonfiguration { Warengruppe = "HAKA", AnalyseBlattname = "HAKA", AnalyseMaxZeilen = 5 } };
            public int StartZeileAnalyseBlatt { get; } = 5;
            public IELWarengruAnalyseWertZuSpalte WarengruAnalyseWertZuSpalte => this;
            /// <summary>
            /// Any other Warengruppe, such as "Kinder" in Daten, gets null, and the test shows
            /// nothing of it written to the sheet.
            /// </summary>
            public string LimitSpalte(string warengruppe) => warengruppe == "DOB" ? "C" : warengruppe == "HAKA" ? "D" : null;
            public string Lieferant() => "A";
            public string WareneinsatzEkNetto() => "B";
            public string UmsatzMenge() => "C";
            public string UmsatzVkWertBrutto() => "D";
            public string RohertragNettoInProtzent() => "E";
            public string BestandMenge() => "F";
        }

        /// <summary>
        /// Eine Mappe mit dem Limitblatt (B1-B7, C10-D20) und dem Analyseblatt DOB (A5-F8), alle Zellen mit 9.
        /// </summary>
        private static string Vorlage()
        {
            var datei = Path.Combine(Ordner(), "limit.xlsm");
            using (var dokument = SpreadsheetDocument.Create(datei, SpreadsheetDocumentType.Workbook))
            {
                var mappe = dokument.AddWorkbookPart();
                mappe.Workbook = new Workbook(new Sheets());
                // Groups the references by row number taken from their digits ("C10" -> 10), since
                // every cell must sit inside a Row with its RowIndex. Each cell gets the value "9"
                // with no DataType, so it is stored as a number and shows which cells the filler
                // left alone.
                void Blatt(string name, IEnumerable<string> zellen)
                {
                    var teil = mappe.AddNewPart<WorksheetPart>();
                    // Bereich yields references row by row, so rows and the cells within them come
                    // out in ascending order.
                    teil.Worksheet = new Worksheet(new SheetData(zellen.GroupBy(x => uint.Parse(new string(x.Where(char.IsDigit).ToArray())))
                        .Select(zeile => new Row(zeile.Select(x => new Cell { CellReference = x, CellValue = new CellValue("9") })) { RowIndex = zeile.Key })));
                    // SheetId is the count of sheets before appending plus one: 1 for "Limit", 2
                    // for "DOB".
                    mappe.Workbook.Sheets.Append(new Sheet { Id = mappe.GetIdOfPart(teil), SheetId = (uint)mappe.Workbook.Sheets.Count() + 1, Name = name });
                }
                // Rows von to bis inclusive, each crossed with every column letter: ("CD", 10, 20)
                // gives C10, D10, C11 ... D20, 22 references.
                IEnumerable<string> Bereich(string spalten, int von, int bis) => Enumerable.Range(von, bis - von + 1).SelectMany(zeile => spalten.Select(x => x.ToString() + zeile));
                Blatt("Limit", Bereich("B", 1, 7).Concat(Bereich("CD", 10, 20)));
                // No sheet is created for HAKA.
                Blatt("DOB", Bereich("ABCDEF", 5, 8));
            }
            // The using block has already saved and closed the package, so the returned file can
            // be reopened.
            return datei;
        }

        /// <summary>
        /// Die Zellen eines Blattes als Text, geteilte Texte aufgelöst.
        /// </summary>
        private static Dictionary<string, string> Zellen(string datei, string blatt)
        {
            using (var dokument = SpreadsheetDocument.Open(datei, false))
            {
                var mappe = dokument.WorkbookPart;
                // A workbook without text cells may have no shared string table; texte is then
                // null and only read for shared-string cells.
                var texte = mappe.SharedStringTablePart?.SharedStringTable.Elements<SharedStringItem>().Select(x => x.InnerText).ToList();
                // Single throws when the sheet name is missing.
                var teil = (WorksheetPart)mappe.GetPartById(mappe.Workbook.Descendants<Sheet>().Single(x => x.Name == blatt).Id);
                // Shared-string cells are resolved through their index; all others return the raw
                // stored text, so numbers appear in invariant form such as "1000.5".
                return teil.Worksheet.Descendants<Cell>().ToDictionary(x => x.CellReference.Value,
                    x => x.DataType != null && x.DataType.Value == CellValues.SharedString ? texte[int.Parse(x.CellValue.Text)] : x.CellValue.Text);
            }
        }

        private static ELDaten Daten()
        {
            // One DOB limit group with a value for every row, a "Kinder" group with no column in
            // Konfiguration, and four DOB analysis rows L1-L4 whose amounts grow with i (L2: 20,
            // 2, 40).
            return new ELDaten
            {
                LimitName = "Sommer", LimitSaison = "S27", LimitDatum = new DateTime(2026, 3, 1), LimitIstUmsatzVJ = 1000.5m, LimitPlanUmsatzEntwicklung = 5, LimitPlanUmsatz = 1050, LimitSaisonAnteil = 40,
                LimitWarengruppen = new List<ELLimitWarengruppe>
                {
                    new ELLimitWarengruppe { Warengruppe = "DOB", UmsatzVkIstBrutto = 500, AnteilStandardwareZumVkUmsatz = 20, Preisverlust = 30, PreisverlustPlansaisonInProzent = 12.5m, WeEkNetto = 200, WeVkBrutto = 450, KalkulationPlansaisonInProzent = 0, LagerbestandsaenderungInProzent = 10, VororderInProzent = 25, DurchschnittsVk = 49.9m, Sortimentsgroesse = 120 },
                    new ELLimitWarengruppe { Warengruppe = "Kinder", UmsatzVkIstBrutto = 77 }
                },
                AnalyseWarengruppen = Enumerable.Range(1, 4).Select(i => new ELAnalyseWarengruppe { Warengruppe = "DOB", Lieferant = "L" + i, WareneinsatzEkNetto = 10 * i, UmsatzMenge = i, UmsatzVkWertBrutto = 20 * i, RohertragNettoInProtzent = 50, BestandMenge = 3 }).ToList()
            };
        }

        [Fact]
        public void EasyLimitMappeWirdGefuellt()
        {
            var parameter = _Datenbank.Fuer(206);
            var konfiguration = new Konfiguration { ExcelDatei = Vorlage() };
            // The filler writes into the template file in place; the assertions then read the same
            // file.
            Assert.False(new ELExcelFueller().SchreibeDaten(parameter, konfiguration, Daten()).HatFehler());

            var limit = Zellen(konfiguration.ExcelDatei, "Limit");
            // Text goes in as strings, the date as its spreadsheet serial day number "46082", and
            // the header values 5 and 40 stay as they are.
            Assert.Equal(new[] { "Sommer", "S27", "46082", "1000.5", "5", "1050", "40" }, Enumerable.Range(1, 7).Select(i => limit["B" + i]));
            // DOB uses column C. Values named InProzent are divided by 100 (12.5 -> 0.125, 10 ->
            // 0.1, 25 -> 0.25), AnteilStandardwareZumVkUmsatz stays 20, and the zero
            // KalkulationPlansaisonInProzent leaves the template's 9 in C16.
            Assert.Equal(new[] { "500", "20", "30", "0.125", "200", "450", "9", "0.1", "0.25", "49.9", "120" }, Enumerable.Range(10, 11).Select(i => limit["C" + i]));
            // Column D belongs to HAKA, which has no limit data, and "Kinder" has no column, so
            // every D cell keeps 9.
            Assert.All(Enumerable.Range(10, 11), i => Assert.Equal("9", limit["D" + i]));

            var analyse = Zellen(konfiguration.ExcelDatei, "DOB");
            // The first analysis row lands at StartZeileAnalyseBlatt 5; RohertragNettoInProtzent
            // 50 is written as 0.5.
            Assert.Equal(new[] { "L1", "10", "1", "20", "0.5", "3" }, new[] { "A", "B", "C", "D", "E", "F" }.Select(x => analyse[x + 5]));
            // AnalyseMaxZeilen 2 cuts the four rows to L1 and L2, so rows 7 and 8 keep the
            // template value.
            Assert.Equal(new[] { "L2", "9", "9" }, new[] { "A6", "A7", "A8" }.Select(x => analyse[x]));
            // A configured Warengruppe without analysis data is only logged; SchreibeDaten above
            // still reported no error.
            Assert.Contains("Zur Warengruppe HAKA wurden keine Analysedaten gefunden.", Datenbank.Log());
            var operationen = new ExcelOperationen();
            // ExcelOperationen reads the saved workbook back independently of the helper above;
            // Init must succeed before HoleZelleninhalt, and Close ends the access.
            Assert.True(operationen.Init(parameter, konfiguration.ExcelDatei, "DOB"));
            Assert.Equal(new[] { "L1", "10", "9" }, new[] { "A5", "B5", "A8" }.Select(operationen.HoleZelleninhalt));
            operationen.Close();
        }

        [Fact]
        public void EasyLimitMappeMeldetFehlendesBlattDateiUndDaten()
        {
            var parameter = _Datenbank.Fuer(207);
            var fueller = new ELExcelFueller();
            // LimitBlatt names a sheet the template does not contain.
            var ohneBlatt = new Konfiguration { ExcelDatei = Vorlage(), LimitBlatt = "Fehlt" };
            Assert.Equal("Fehler beim Öffnen des Excel-Blatts.", fueller.SchreibeDaten(parameter, ohneBlatt, Daten()).Fehlermeldungen.Single().Fehlermeldung);
            // A Konfiguration without ExcelDatei yields the generic write error, not the sheet
            // error.
            Assert.Equal("Fehler beim Schreiben der Daten im ELExcelFueller.", fueller.SchreibeDaten(parameter, new Konfiguration(), Daten()).Fehlermeldungen.Single().Fehlermeldung);
            // An empty ELDaten yields the generic message even though the sheet is also missing.
            Assert.Equal("Fehler beim Schreiben der Daten im ELExcelFueller.", fueller.SchreibeDaten(parameter, ohneBlatt, new ELDaten()).Fehlermeldungen.Single().Fehlermeldung);
        }

        [Fact]
        public void TransferpfadKommtAusOption5002UndWirdAngelegt()
        {
            var parameter = _Datenbank.Fuer(208);
            // Two nested folders that do not exist yet, to show the method creates them.
            var pfad = Path.Combine(Ordner(), "transfer", "neu");
            Option(parameter, 5002, pfad);
            // The option value comes back unchanged.
            Assert.Equal(pfad, new TransferPfadErmittlerBasis().ErmittleTransferPfad(parameter));
            Assert.True(Directory.Exists(pfad));
            // Mandant 209 has no option 5002, which raises InvalidDataException instead of an
            // error object.
            Assert.Equal("Der Transferpfad wurde nicht eingetragen.", Assert.Throws<InvalidDataException>(() => new TransferPfadErmittlerBasis().ErmittleTransferPfad(_Datenbank.Fuer(209))).Message);
        }
        /// <summary>
        /// Status Neu makes SpeichereListe insert the account.
        /// </summary>
        private static Mkto Konto(string kennzeichen, string bez, string format, MailserverVerbindungsart art, string kennwort)
        {
            return new Mkto { mkto_mkto = kennzeichen, mkto_bez = bez, mkto_format = format, mkto_mailserververbindungsart = art, mkto_kennwort = kennwort, Status = ElementStatus.Neu };
        }

        [Fact]
        public void MailkontenMitVerschluesseltemKennwort()
        {
            var parameter = _Datenbank.Fuer(210);
            var service = new MktoImplementation();
            // The new element takes its Mandant and editor (7) from the parameter, today's edit
            // date and the code "1", the lowest while no account exists.
            var versand = service.ErstelleNeuesElement(parameter);
            Assert.Equal(new object[] { 210, "1", "", 0, (short)7, DateTime.Today, ElementStatus.Neu }, new object[] { versand.mkto_mandant, versand.mkto_mkto, versand.mkto_bez, versand.mkto_ssl_tls, versand.mkto_editor, versand.mkto_editdat.Date, versand.Status });
            versand.mkto_bez = "Versand";
            versand.mkto_format = "Amazon";
            versand.mkto_mailserververbindungsart = MailserverVerbindungsart.SMTP;
            versand.mkto_kennwort = "geheim";
            var abruf = Konto("2", "Abruf", "Amazon", MailserverVerbindungsart.POP3, "abruf");
            var ebay = Konto("3", "Ebay", "Ebay", MailserverVerbindungsart.IMAP, null);
            Assert.False(service.SpeichereListe(parameter, new List<Mkto> { versand, abruf, ebay }).HatFehler());
            // The caller's object keeps the plain password after saving; only the stored value
            // differs.
            Assert.Equal("geheim", versand.mkto_kennwort);
            // Each of the three accounts receives its own positive key on saving.
            Assert.Equal(3, new[] { versand, abruf, ebay }.Select(x => x.mkto_key_mkto).Where(x => x > 0).Distinct().Count());
            // After codes 1 to 3 the next suggested code is "4".
            Assert.Equal("4", service.ErstelleNeuesElement(parameter).mkto_mkto);

            var gespeichert = service.HoleEmailKontodatenFuer(parameter, versand.mkto_key_mkto).mkto_kennwort;
            // The stored password is not the plain text.
            Assert.NotEqual("geheim", gespeichert);
            Assert.Equal("geheim", service.HoleEmailKontodatenMitEntschluesseltemKennwortFuer(parameter, versand.mkto_key_mkto).mkto_kennwort);
            // Only the versand account uses SMTP, so the list has exactly one entry.
            Assert.Equal(gespeichert, service.HoleAlleMailkontenFuerSmtpVersandOhneEntschluesseltemPasswort(parameter).Single().mkto_kennwort);
            Assert.Equal("geheim", service.HoleAlleMailkontenFuerSmtpVersandMitEntschluesseltemPasswort(parameter).Single().mkto_kennwort);
            // Filtered by format "Amazon": versand has that format too but uses SMTP, so only the
            // POP3 account comes back.
            Assert.Equal("abruf", service.HoleAlleMailkontenFuerMailAbrufMitEntschluesseltemPasswort(parameter, "Amazon").Single().mkto_kennwort);
            Assert.NotEqual("abruf", service.HoleAlleMailkontenFuerMailAbrufOhneEntschluesseltemPasswort(parameter, "Amazon").Single().mkto_kennwort);
            // A null password stays null through decryption.
            Assert.Null(service.HoleAlleMailkontenFuerMailAbrufMitEntschluesseltemPasswort(parameter, "Ebay").Single().mkto_kennwort);
            Assert.Equal("Versand", service.HoleEmailKontodatenFuerMailVersand(parameter, "Amazon").mkto_bez);
            // The sending lookup finds no account for "Ebay", whose only account uses IMAP, nor
            // for an empty format.
            Assert.Null(service.HoleEmailKontodatenFuerMailVersand(parameter, "Ebay"));
            Assert.Null(service.HoleEmailKontodatenFuerMailVersand(parameter, ""));

            // HoleAlle returns the stored password; changing only the user and saving must leave
            // it decryptable to "abruf".
            var gelesen = service.HoleAlle(parameter).Single(x => x.mkto_key_mkto == abruf.mkto_key_mkto);
            gelesen.mkto_benutzer = "abrufer";
            var geaendert = service.HoleEmailKontodatenFuer(parameter, versand.mkto_key_mkto);
            // A new plain password is set on a record read back with the stored one and is stored
            // so it decrypts to "neu".
            geaendert.mkto_kennwort = "neu";
            gelesen.Status = geaendert.Status = ElementStatus.Geaendert;
            Assert.False(service.SpeichereListe(parameter, new List<Mkto> { gelesen, geaendert }).HatFehler());
            Assert.Equal("abruf", service.HoleEmailKontodatenMitEntschluesseltemKennwortFuer(parameter, abruf.mkto_key_mkto).mkto_kennwort);
            Assert.Equal("neu", service.HoleEmailKontodatenMitEntschluesseltemKennwortFuer(parameter, versand.mkto_key_mkto).mkto_kennwort);

            // blgm rows link texts to accounts: two to versand, one to abruf.
            Datenbank.Sql(parameter, $"INSERT INTO dbo.blgm (blgm_mandant, blgm_key_mkto, blgm_belegart, blgm_text) VALUES (210, {versand.mkto_key_mkto}, 'RE', 'a'), (210, {versand.mkto_key_mkto}, 'LS', 'b'), (210, {abruf.mkto_key_mkto}, 'RE', 'c')");
            // Deleting versand also removes its two blgm rows; only abruf's text "c" remains.
            Assert.False(service.Loesche(parameter, service.HoleEmailKontodatenFuer(parameter, versand.mkto_key_mkto)).HatFehler());
            Assert.Equal("Abruf,Ebay", string.Join(",", service.HoleAlle(parameter).Select(x => x.mkto_bez).OrderBy(x => x)));
            Assert.Equal("c", new BlgmImplementation().HoleAlle(parameter).Single().blgm_text);

            // The constructor taking a mapper and a session factory shows the same save and delete
            // behaviour, including removal of the linked blgm row.
            var ueberSitzungen = new MktoImplementation(new MktoMapper(), new DbSessionFactory());
            var neu = Konto("5", "Neu", "Otto", MailserverVerbindungsart.SMTP, null);
            Assert.False(ueberSitzungen.SpeichereListe(parameter, new List<Mkto> { neu }).HatFehler());
            Datenbank.Sql(parameter, $"INSERT INTO dbo.blgm (blgm_mandant, blgm_key_mkto, blgm_belegart, blgm_text) VALUES (210, {neu.mkto_key_mkto}, 'RE', 'd')");
            Assert.False(ueberSitzungen.Loesche(parameter, ueberSitzungen.HoleEmailKontodatenFuer(parameter, neu.mkto_key_mkto)).HatFehler());
            Assert.Equal("c", new BlgmImplementation().HoleAlle(parameter).Single().blgm_text);
        }

        [Fact]
        public void SpaltendefinitionenWerdenInEinerTransaktionGespeichert()
        {
            var parameter = _Datenbank.Fuer(211);
            var service = new FergImplementation();
            // Builds a column definition; key, list type and column are set, status Neu for
            // insertion.
            Ferg Definition(int key, string typ, string spalte) => new Ferg { ferg_key_ferg = key, ferg_listentyp = typ, ferg_spalte = spalte, Status = ElementStatus.Neu };
            string Spalten(IEnumerable<Ferg> liste) => string.Join(",", liste.Select(x => x.ferg_spalte).OrderBy(x => x));
            // Key 1 may carry several columns and appear under more than one list type.
            Assert.False(service.SpeichereListe(parameter, new List<Ferg> { Definition(1, "BL", "a"), Definition(1, "BL", "b"), Definition(2, "BL", "c"), Definition(1, "KER", "d") }).HatFehler());
            // "x" for key 3 is new, but key 1, type BL, column "a" already exists.
            var doppelt = service.SpeichereListe(parameter, new List<Ferg> { Definition(3, "BL", "x"), Definition(1, "BL", "a") });
            Assert.Equal(FehlerNummer.DatenbankFehler, doppelt.Fehlermeldungen.Single().Fehlernummer);
            // The failing list is saved as one transaction, so the new key 3 row is rolled back as
            // well.
            Assert.Empty(service.HoleAlleFuer(parameter, "BL", 3));

            // HoleAlleFuer filters by list type and key.
            Assert.Equal("a,b", Spalten(service.HoleAlleFuer(parameter, "BL", 1)));
            // HoleSpaltenDefinitionen collects all keys of the listed types.
            Assert.Equal("a,b,c", Spalten(service.HoleSpaltenDefinitionen(parameter, new List<string> { "BL" })));
            // Deleting key 1 of BL leaves "c" of BL and "d" of KER.
            Assert.False(service.LoescheSpaltenDefinitionen(parameter, service.HoleAlleFuer(parameter, "BL", 1)).HatFehler());
            Assert.Equal("c,d", Spalten(service.HoleSpaltenDefinitionen(parameter, new List<string> { "BL", "KER" })));

            Datenbank.Sql(parameter, "INSERT INTO dbo.mapl (mapl_mandant, mapl_key_mkto, mapl_key_agru, mapl_key_aaus, mapl_aktiv) VALUES (211, 5, 1, 1, 1)");
            // The mapl row inserted above is read back for list type "ART" through indexer 5 with
            // Reihenfolge 1.
            Assert.Equal(1, service.HoleListenDefinitionen(parameter, "ART", false)[5].Reihenfolge);
            // A null parameter yields an empty result rather than an exception.
            Assert.Empty(service.HoleListenDefinitionen(null, "ART", false));
        }

        /// <summary>
        /// Shared check for simple tables: save two rows, read them, find "Zwei" by a filter on the
        /// column "&lt;tabelle&gt;_bez" (e.g. "ampl_bez"), delete it, and confirm that Mandant + 1
        /// sees no rows.
        /// </summary>
        private void EinfacheTabelle<T>(IImplementation<T> service, int mandant, string tabelle, Func<int, string, T> neu, Func<T, string> bez) where T : IAbbildung
        {
            var parameter = _Datenbank.Fuer(mandant);
            Assert.False(service.SpeichereListe(parameter, new List<T> { neu(1, "Eins"), neu(2, "Zwei") }).HatFehler());
            Assert.Equal("Eins,Zwei", string.Join(",", service.HoleAlle(parameter).Select(bez).OrderBy(x => x)));
            var zwei = service.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, tabelle + "_bez", "Zwei")).Single();
            Assert.False(service.Loesche(parameter, zwei).HatFehler());
            Assert.Equal("Eins", bez(service.HoleAlle(parameter).Single()));
            Assert.Empty(service.HoleAlle(_Datenbank.Fuer(mandant + 1)));
        }

        [Fact]
        public void EinfacheTabellenAmplEasyFein()
        {
            // Mandanten advance by two (212, 214, 216), so the Mandant + 1 read by the helper is
            // never used for data here.
            EinfacheTabelle(new AmplImplementation(), 212, "ampl", (key, bez) => new Ampl { ampl_key_ampl = key, ampl_bez = bez, Status = ElementStatus.Neu }, x => x.ampl_bez);
            EinfacheTabelle(new EasyImplementation(), 214, "easy", (key, bez) => new Easy { easy_key_easy = key, easy_bez = bez, Status = ElementStatus.Neu }, x => x.easy_bez);
            EinfacheTabelle(new FeinImplementation(), 216, "fein", (key, bez) => new Fein { fein_key_fein = key, fein_bez = bez, Status = ElementStatus.Neu }, x => x.fein_bez);
        }
    }
}
