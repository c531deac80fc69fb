/*
 * Checks base services and the data-access layer against the shared fixture: languages, a simple
 * master table, trade marks, translation of filter criteria into WHERE clauses, transactions, key
 * generation and options. Some tests use the fixture's default Parameter, others a separate client
 * from Fuer. Several assertions show that rows of one client stay invisible to another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    public class GrundlageTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// xUnit creates one Datenbank per test class and hands the same instance to every test of
        /// this class.
        /// </summary>
        private readonly Datenbank _Datenbank;

        public GrundlageTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        [Fact]
        public void Sprachen()
        {
            var service = new SpraImplementation();
            Assert.False(service.Speichere(_Datenbank.Parameter, new Spra { spra_spr = "de", Status = ElementStatus.Neu }).HatFehler());

            Assert.True(service.IstSpracheVorhanden(_Datenbank.Parameter, "de"));
            Assert.False(service.IstSpracheVorhanden(_Datenbank.Parameter, "fr"));
            // An empty code is reported as absent, just like an unknown one.
            Assert.False(service.IstSpracheVorhanden(_Datenbank.Parameter, ""));
        }

        [Fact]
        public void Stammdatentabelle()
        {
            // Rows are saved as a list and one is found by ages_geschlecht. That row is then
            // renamed with status Geaendert, and another is deleted through the original list
            // element.
            var service = new AgesImplementation();
            var parameter = _Datenbank.Parameter;
            var liste = new List<Ages>
            {
                new Ages { ages_geschlecht = "D", ages_bez = "Damen", Status = ElementStatus.Neu },
                new Ages { ages_geschlecht = "H", ages_bez = "Herren", Status = ElementStatus.Neu },
                new Ages { ages_geschlecht = "K", ages_bez = "Kinder", Status = ElementStatus.Neu }
            };
            Assert.False(service.SpeichereListe(parameter, liste).HatFehler());

            Assert.Equal(new[] { "Damen", "Herren", "Kinder" }, service.HoleAlle(parameter).Select(x => x.ages_bez).OrderBy(x => x));
            var herren = service.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Ages>(Filtertyp.Und, Operator.Gleich, x => x.ages_geschlecht, "H")).Single();
            Assert.Equal("Herren", herren.ages_bez);

            herren.ages_bez = "Männer";
            herren.Status = ElementStatus.Geaendert;
            Assert.False(service.Speichere(parameter, herren).HatFehler());
            Assert.False(service.Loesche(parameter, liste[2]).HatFehler());

            Assert.Equal(new[] { "Damen", "Männer" }, service.HoleAlle(parameter).Select(x => x.ages_bez).OrderBy(x => x));
            // Another client sees none of these rows.
            Assert.Empty(service.HoleAlle(_Datenbank.Fuer(2)));
        }

        [Fact]
        public void Handelsmarken()
        {
            // HoleHandelsmarke with a name and no trade mark creates the entry with a generated
            // trade mark. Asking again by name returns the same trade mark, and asking by trade
            // mark ignores the name.
            var service = new TrmkImplementation();
            var parameter = _Datenbank.Parameter;

            var neu = service.HoleHandelsmarke(parameter, "Marke A", null);
            Assert.Equal("Marke A", neu.trmk_bez);
            Assert.False(string.IsNullOrEmpty(neu.trmk_trademark));
            Assert.Equal(neu.trmk_trademark, service.HoleHandelsmarke(parameter, "Marke A", null).trmk_trademark);
            Assert.Equal("Marke A", service.HoleHandelsmarke(parameter, "egal", neu.trmk_trademark).trmk_bez);
            Assert.Single(service.HoleAlle(parameter));

            // ErstelleNeuesElement hands out a fresh trade mark with status Neu but stores
            // nothing, so the table still holds one row.
            var element = service.ErstelleNeuesElement(parameter);
            Assert.NotEqual(neu.trmk_trademark, element.trmk_trademark);
            Assert.Equal(ElementStatus.Neu, element.Status);

            // An empty name yields an element without a trade mark and adds no row.
            Assert.Null(service.HoleHandelsmarke(parameter, "", null).trmk_trademark);
            Assert.Single(service.HoleAlle(parameter));
        }

        /// <summary>
        /// Builds an unsaved Ages with status Neu for the filter and transaction tests.
        /// </summary>
        private static Ages Neu(string geschlecht, string bezeichnung)
        {
            return new Ages { ages_geschlecht = geschlecht, ages_bez = bezeichnung, Status = ElementStatus.Neu };
        }

        [Fact]
        public void FilterWerdenZuParametrisiertemWhere()
        {
            var service = new AgesImplementation();
            // Client 10 gets four rows: C has a null name, and D's name contains a quote and SQL
            // text, which the Like filter later matches as plain data.
            var parameter = _Datenbank.Fuer(10);
            service.SpeichereListe(parameter, new List<Ages> { Neu("A", "Alpha"), Neu("B", "Beta"), Neu("C", null), Neu("D", "Delta'; DROP TABLE ages; --") });
            Func<Filterkriterium[], string> finde = filter => string.Join(",", service.HoleAlleFuerFilter(parameter, filter).Select(x => x.ages_geschlecht).OrderBy(x => x));

            // Und and Oder join criteria left to right. SelectIn takes a comma list with or
            // without quotes and ignores unknown values, and IstNull needs no value.
            Assert.Equal("A,B", finde(new[] { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "ages_geschlecht", "A"), Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Gleich, "ages_geschlecht", "B") }));
            Assert.Equal("A,C", finde(new[] { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.SelectIn, "ages_geschlecht", "A, C, X") }));
            Assert.Equal("C", finde(new[] { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.IstNull, "ages_bez", null) }));
            Assert.Equal("A,D", finde(new[] { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "ages_bez", "Alp%"), Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Like, "ages_bez", "Delta%") }));
            // A criterion with a FilterListe and no field acts as a bracketed group: not A, and
            // (Alpha or Beta), leaves B.
            Assert.Equal("B", finde(new[]
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Ungleich, "ages_geschlecht", "A"),
                new Filterkriterium { Filtertyp = Filtertyp.Und, FilterListe = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "ages_bez", "Alpha"), Filterkriterium.FilterkriteriumFuer(Filtertyp.OderInKlammer, Operator.Gleich, "ages_bez", "Beta") } }
            }));

            // PASST and ODER combine like Und and Oder. A leading ODER followed by FilterTypAnd
            // still joins as AND, so A together with B matches nothing.
            Assert.Equal("A,B", finde(new[] { Filterkriterium.FilterkriteriumFuer(Filtertyp.PASST, Operator.Gleich, "ages_geschlecht", "A"), Filterkriterium.FilterkriteriumFuer(Filtertyp.ODER, Operator.Gleich, "ages_geschlecht", "B") }));
            Assert.Equal("", finde(new[] { Filterkriterium.FilterkriteriumFuer(Filtertyp.ODER, Operator.Gleich, "ages_geschlecht", "A"), Filterkriterium.FilterkriteriumFuer(Filtertyp.FilterTypAnd, Operator.Gleich, "ages_geschlecht", "B") }));
            // Between takes a two-element array as inclusive bounds, so both B and C match.
            Assert.Equal("B,C", finde(new[] { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Between, "ages_geschlecht", new[] { "B", "C" }) }));
            Assert.Equal("A,D", finde(new[] { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.SelectIn, "ages_geschlecht", "'A', 'D'") }));
            // A criterion may carry both a field and a FilterListe: names ending in a, excluding
            // B, leave A. The CONTAINS criterion is joined as OR and adds C.
            Assert.Equal("A,C", finde(new[]
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Und, Tabellenfeld = "ages_bez", Operator = Operator.Like, Wert = "%a",
                    FilterListe = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Ungleich, "ages_geschlecht", "B")
                },
                Filterkriterium.FilterkriteriumFuer(Filtertyp.CONTAINS, Operator.Gleich, "ages_geschlecht", "C")
            }));

            // Deleting by filter under client 11 leaves the four rows of client 10 untouched.
            Assert.False(service.LoescheFuerFilter(_Datenbank.Fuer(11), new[] { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "ages_geschlecht", "A") }).HatFehler());
            Assert.Equal(4, service.HoleAlle(parameter).Count);
        }

        [Fact]
        public void TransaktionBestaetigtOderVerwirft()
        {
            var parameter = _Datenbank.Fuer(20);
            // The mapper is rebound to each transaction's DbZugriff before saving and reports
            // errors through AktuelleFehlermeldungen instead of throwing.
            var mapper = new AgesMapper();
            Func<IDbZugriff, string, FehlerObjekt> speichere = (dbZugriff, geschlecht) =>
            {
                mapper.InitialisiereMapper(dbZugriff);
                mapper.Speichere(parameter, Neu(geschlecht, "x"));
                return mapper.AktuelleFehlermeldungen;
            };
            var session = new DbSessionFactory().CreateSession();

            // A is saved and committed. Then B followed by a second A ends in DatenbankFehler, and
            // an exception after saving C propagates out of FuehreInTransaktionAus. Only A
            // remains, so neither B nor C was kept.
            Assert.False(session.FuehreInTransaktionAus(dbZugriff => speichere(dbZugriff, "A")).HatFehler());
            Assert.True(session.FuehreInTransaktionAus(dbZugriff =>
            {
                speichere(dbZugriff, "B");
                return speichere(dbZugriff, "A");
            }).Fehlermeldungen.Single().Fehlernummer == FehlerNummer.DatenbankFehler);
            Assert.Throws<InvalidOperationException>(() => session.FuehreInTransaktionAus(dbZugriff =>
            {
                speichere(dbZugriff, "C");
                throw new InvalidOperationException();
            }));

            Assert.Equal(new[] { "A" }, mapper.HoleAlle(parameter).Select(x => x.ages_geschlecht));
        }

        [Fact]
        public void SchluesselJeNameUndMandant()
        {
            // Keys count up per name and client: 1, 2, 3 for client 30, and a fresh 1 for client
            // 31 and for the name "anderer".
            var generator = new SchluesselGenerator("test");
            Assert.Equal(new[] { 1, 2, 3 }, Enumerable.Range(0, 3).Select(x => generator.HoleSchluesselFuer(_Datenbank.Fuer(30))));
            Assert.Equal(1, generator.HoleSchluesselFuer(_Datenbank.Fuer(31)));
            Assert.Equal(1, generator.HoleSchluesselFuer(_Datenbank.Fuer(30), "anderer"));

            // Eight generator instances draw five keys each, in parallel, for the same name and
            // client. Together they must yield exactly 1 to 40 with no gaps or duplicates, so the
            // counter is shared beyond a single instance.
            var gleichzeitig = new System.Collections.Concurrent.ConcurrentBag<int>();
            System.Threading.Tasks.Parallel.For(0, 8, x =>
            {
                var eigener = new SchluesselGenerator("gleichzeitig");
                for (var i = 0; i < 5; i++)
                {
                    gleichzeitig.Add(eigener.HoleSchluesselFuer(_Datenbank.Fuer(30)));
                }
            });
            Assert.Equal(Enumerable.Range(1, 40), gleichzeitig.OrderBy(x => x));
        }

        [Fact]
        public void Optionen()
        {
            var service = new OptiImplementation();
            var parameter = _Datenbank.Fuer(40);
            service.SpeichereListe(parameter, new List<Opti>
            {
                new Opti { opti_option = 1, opti_wert = "1", Status = ElementStatus.Neu },
                new Opti { opti_option = 2, opti_wert = "42", Status = ElementStatus.Neu },
                new Opti { opti_option = 3, opti_wert = "C:\\Export", Status = ElementStatus.Neu }
            });

            // Option 1 with "1" reads true, while "42" reads false. A missing option 9 or the
            // non-numeric value of option 3 falls back to the given default, as does option 3 for
            // client 41, which stores nothing.
            Assert.True(service.HoleBoolWert(parameter, 1));
            Assert.False(service.HoleBoolWert(parameter, 2));
            Assert.True(service.HoleBoolWertMitDefault(parameter, 9, true));
            Assert.Equal(42, service.HoleIntWertMitDefault(parameter, 2, 7));
            Assert.Equal(7, service.HoleIntWertMitDefault(parameter, 3, 7));
            Assert.Equal("C:\\Export", service.HoleStringWertMitDefault(parameter, 3, "-"));
            Assert.Equal("-", service.HoleStringWertMitDefault(_Datenbank.Fuer(41), 3, "-"));
            // The key list "1,3,5" returns only the options that exist.
            Assert.Equal(new[] { 1, 3 }, service.HoleOptionenMitKeyListeFuer(parameter, "1,3,5").Select(x => x.opti_option).OrderBy(x => x));
        }
    }
}
