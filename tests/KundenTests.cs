/*
 * Checks the customer and address services against the shared Datenbank fixture. Each test works
 * under its own mandant and sometimes uses a second mandant to show that rows stay separate.
 * Adresse and Kunde build unsaved address and customer objects with a fixed street, PLZ and
 * country; KundeTests uses them as well. Data is saved through KundenadressenImplementation or the
 * address services and read back through the customer, address, place, salutation, cash register
 * search, history and condition group services.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Kunden und Adressen: Kundenzeilen, Kunden mit Adressen, Adressen, Orte, Anreden, die Kundensuche der Kasse,
    /// die Kundenhistorie und die Konditionsgruppen. Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class KundenTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// The fixture is injected by xUnit through IClassFixture and is the same instance for
        /// every test of this class.
        /// </summary>
        private readonly Datenbank _Datenbank;

        public KundenTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        /// <summary>
        /// Every address starts as a new customer address with PLZ 50667, street "Hauptstr. 1" and
        /// country "D". Tests that need another PLZ or country overwrite the field after the call.
        /// </summary>
        public static Adre Adresse(short ansart, string name1, string name2, string ort, string email = null)
        {
            return new Adre { adre_typ = (byte)AdressenTyp.KundenAdresseTyp, adre_ansart = ansart, adre_name1 = name1, adre_name2 = name2, adre_plz = "50667", adre_ort = ort, adre_strasse = "Hauptstr. 1", adre_land = "D", adre_email = email, Status = ElementStatus.Neu };
        }

        /// <summary>
        /// Wraps a new customer row with the given customer number, and the addresses, in a
        /// Kundenadressen for KundenadressenImplementation.Speichere.
        /// </summary>
        public static Kundenadressen Kunde(int nummer, params Adre[] adressen)
        {
            return new Kundenadressen { Kundendaten = new Kund { kund_kund = nummer, Status = ElementStatus.Neu }, Adressen = new ObservableCollection<Adre>(adressen) };
        }

        [Fact]
        public void KundennummerSchluesselUndKundenSuchen()
        {
            var parameter = _Datenbank.Fuer(111);
            var kunden = new KundImplementation();
            // On an empty mandant, both the next customer number and the next customer key are 1.
            Assert.Equal(1m, kunden.ErmittleNeueKundennummer(parameter));
            Assert.Equal(1, kunden.ErmittleNeuenKundenSchluessel(parameter));
            Assert.False(new KundenadressenImplementation().Speichere(parameter, Kunde(41, Adresse(1, "Meier", "Hans", "Köln", "hans@meier.de"), Adresse(2, "Meier", "Hans", "Köln", "hans@meier.de"))).HatFehler());
            Assert.False(new KundenadressenImplementation().Speichere(parameter, Kunde(7, Adresse(1, "Schulz", "Eva", "Bonn"))).HatFehler());
            // Customer 90 is stored under mandant 112, and the lookup by number below must not
            // find it from mandant 111.
            Assert.False(new KundenadressenImplementation().Speichere(_Datenbank.Fuer(112), Kunde(90, Adresse(1, "Meier", "Hans", "Köln", "hans@meier.de"))).HatFehler());

            kunden = new KundImplementation();
            // A fresh instance reports 42, one past the highest customer number 41.
            Assert.Equal(42m, kunden.ErmittleNeueKundennummer(parameter));
            // The test expects 4 as the next key and key 2 for customer 41.
            Assert.Equal(4, kunden.ErmittleNeuenKundenSchluessel(parameter));
            Assert.Equal(2, kunden.HoleKundeFuerKundenNr(parameter, 41).kund_key_kund);
            Assert.Null(kunden.HoleKundeFuerKundenNr(parameter, 90));
            // No short name was given, so it is built from the address. "Schulz,Eva" is name1, a
            // comma and name2.
            Assert.Equal("Schulz,Eva", kunden.HoleMitBezeichnungFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "kund_kund", 7)).Single().kund_kurz);
            // The address lookup matches name1, name2, street, PLZ and place; changing only the
            // place to Bonn finds nothing.
            Assert.Equal(41, kunden.HoleKundenFuerAdresse(parameter, new Adre { adre_name1 = "Meier", adre_name2 = "Hans", adre_strasse = "Hauptstr. 1", adre_plz = "50667", adre_ort = "Köln" }).Single().kund_kund);
            Assert.Empty(kunden.HoleKundenFuerAdresse(parameter, new Adre { adre_name1 = "Meier", adre_name2 = "Hans", adre_strasse = "Hauptstr. 1", adre_plz = "50667", adre_ort = "Bonn" }));
            Assert.Equal(41, kunden.HoleKundenFuerEmail(parameter, "hans@meier.de").Single().kund_kund);
        }

        [Fact]
        public void KundeMitAdressenSpeichernUndLaden()
        {
            var parameter = _Datenbank.Fuer(113);
            var kunde = Kunde(5, Adresse(1, "Meier-Lüdenscheid", "Hans", "Köln", "hm@x.de"), Adresse(2, "Meier", "Lieferung", "Bonn", "hm@x.de"));
            kunde.Adressen[1].adre_firma = "Meier GmbH";
            Assert.False(new KundenadressenImplementation().Speichere(parameter, kunde).HatFehler());

            var gelesen = new KundenadressenImplementation().Lade(parameter, 5);
            // The stored short name is "Meier-Lüdens". This fits name1, a comma and name2 cut to
            // 12 characters, and it agrees with "Schulz,Eva" above, which is shorter than that.
            Assert.Equal("Meier-Lüdens", gelesen.Kundendaten.kund_kurz);
            Assert.Equal(new[] { "Köln", "Bonn" }, gelesen.Adressen.Select(x => x.adre_ort));
            // Every loaded address carries the customer key in adre_key_adre, and the addresses
            // keep the order in which they were saved.
            Assert.All(gelesen.Adressen, x => Assert.Equal(gelesen.Kundendaten.kund_key_kund, x.adre_key_adre));
            // A company that was never set is read back as an empty string rather than null.
            Assert.Equal(string.Empty, gelesen.Adressen[0].adre_firma);
            Assert.Equal(5, new KundenadressenImplementation().HoleKundeFuerKundenNr(parameter, 5).Kundendaten.kund_kund);
            Assert.Equal(2, new KundenadressenImplementation().LadeKundenFuerAdresse(parameter, kunde.Adressen[1]).Adressen.Count);
            Assert.Equal(5, new KundenadressenImplementation().LadeKundenFuerEmail(parameter, "hm@x.de").Single().Kundendaten.kund_kund);
            // A null filter returns all customers of the mandant, each with its addresses.
            Assert.Equal(2, new KundenadressenImplementation().LadeAlleFuerFilter(parameter, null).Single().Adressen.Count);
            Assert.Equal("Meier-Lüdenscheid Hans", new KundenadressenImplementation().LadeKundenname(parameter, gelesen.Kundendaten.kund_key_kund));
            // An unknown key gives an empty name. Lade and HoleKundeFuerKundenNr return null for a
            // missing customer number.
            Assert.Equal(string.Empty, new KundenadressenImplementation().LadeKundenname(parameter, 999));
            Assert.Null(new KundenadressenImplementation().Lade(parameter, 6));
            Assert.Null(new KundenadressenImplementation().HoleKundeFuerKundenNr(parameter, 6));
            Assert.Empty(new KundenadressenImplementation().LadeKundenFuerEmail(parameter, "nie@x.de"));
        }

        [Fact]
        public void KundennameIstDieFirmaDerErstenAdresse()
        {
            var parameter = _Datenbank.Fuer(114);
            // When the first address has a company, the customer name is that company and not the
            // names.
            var kunde = Kunde(1, Adresse(1, "Hans", "Meier", "Köln"));
            kunde.Adressen[0].adre_firma = "Meier GmbH";
            new KundenadressenImplementation().Speichere(parameter, kunde);
            Assert.Equal("Meier GmbH", new KundenadressenImplementation().LadeKundenname(parameter, kunde.Kundendaten.kund_key_kund));
        }

        [Fact]
        public void NeuerKundeOhneKurzbezeichnungUndHauptadresseWirdNichtGespeichert()
        {
            var parameter = _Datenbank.Fuer(115);
            // A customer with no short name and only an address of ansart 2 makes the save throw
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new KundenadressenImplementation().Speichere(parameter, Kunde(3, Adresse(2, "Meier", "Hans", "Köln"))));
            // The failed save leaves no customer and no address behind, and the next key is still
            // 1.
            Assert.Empty(new KundImplementation().HoleAlle(parameter));
            Assert.Empty(new AdrekImplementation().HoleAlle(parameter));
            Assert.Equal(1, new KundImplementation().ErmittleNeuenKundenSchluessel(parameter));

            // With a short name given, the same customer saves, and the short name is kept as it
            // is.
            var mitKurzbezeichnung = Kunde(3, Adresse(2, "Meier", "Hans", "Köln"));
            mitKurzbezeichnung.Kundendaten.kund_kurz = "MEIER";
            Assert.False(new KundenadressenImplementation().Speichere(parameter, mitKurzbezeichnung).HatFehler());
            Assert.Equal("MEIER", new KundenadressenImplementation().Lade(parameter, 3).Kundendaten.kund_kurz);
        }

        [Fact]
        public void AdressenSpeichernUndLesen()
        {
            // Both IAdreService implementations run the same checks, each under its own mandant,
            // 116 or 117.
            foreach (var adressen in new IAdreService[] { new AdrekImplementation(), new AdreImplementation() })
            {
                var parameter = _Datenbank.Fuer(adressen is AdrekImplementation ? 116 : 117);
                var liste = new ObservableCollection<Adre> { Adresse(3, "Meier", null, "Köln"), Adresse(2, "Meier", "Hans", "Bonn") };
                Assert.False(adressen.SpeichereAdressen(parameter, liste, 8).HatFehler());
                var geaendert = Adresse(3, "Meier", "Eva", "Köln");
                geaendert.adre_key_adre = 8;
                geaendert.Status = ElementStatus.Geaendert;
                // The changed address replaces ansart 3 of key 8 and changes name2 to "Eva". The
                // new address is stored under key 9.
                Assert.False(adressen.SpeichereAdressen(parameter, new ObservableCollection<Adre> { geaendert, Adresse(1, "Lange", "Udo", "Bonn") }, 9).HatFehler());

                Assert.Equal(new[] { "Eva", "Hans" }, adressen.HoleAdressen(parameter, 8).Select(x => x.adre_name2).OrderBy(x => x));
                Assert.Equal("Udo", adressen.HoleAlleMitBezeichnungFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "adre_key_adre", 9)).Single().adre_name2);
                Assert.Equal(string.Empty, adressen.HoleAdressen(parameter, 8).Single(x => x.adre_ansart == 2).adre_firma);
                // The first ansart of key 8 is 2, the lowest of its 2 and 3. A key without
                // addresses gives 0.
                Assert.Equal((short)2, adressen.ErmittleErsteAnsartFuer(parameter, 8));
                Assert.Equal((short)0, adressen.ErmittleErsteAnsartFuer(parameter, 10));
                // Bonn occurs for keys 8 and 9 and is still listed once, as is Köln.
                Assert.Equal(new[] { "Bonn", "Köln" }, adressen.HoleAlleOrte(parameter).Select(x => x.adre_ort).OrderBy(x => x));
            }
        }

        [Fact]
        public void OrteJedesPaarEinmal()
        {
            var parameter = _Datenbank.Fuer(118);
            var adressen = new ObservableCollection<Adre> { Adresse(1, "A", "B", "Köln"), Adresse(2, "C", "D", "Köln"), Adresse(3, "E", "F", "Bonn") };
            adressen[2].adre_plz = "53111";
            new AdrekImplementation().SpeichereAdressen(parameter, adressen, 1);
            // The two Köln addresses share a PLZ, so each PLZ and place pair appears once.
            Assert.Equal(new[] { "50667 Köln", "53111 Bonn" }, new OrtImplementation().HoleAlleOrte(parameter).Select(x => x.adre_plz + " " + x.adre_ort).OrderBy(x => x));
        }

        [Fact]
        public void AnredenPflegenUndNachschlagen()
        {
            var parameter = _Datenbank.Fuer(119);
            var anreden = new AnreImplementation();
            // Both salutations are created with explicit keys. Key 2 is then renamed to "Firma"
            // and key 1 is deleted.
            Assert.False(anreden.SpeichereListe(parameter, new List<Anre> { new Anre { anre_key_anre = 1, anre_bez = "Herr", Status = ElementStatus.Neu }, new Anre { anre_key_anre = 2, anre_bez = "Frau", Status = ElementStatus.Neu } }).HatFehler());
            var frau = anreden.HoleAlle(parameter).Single(x => x.anre_key_anre == 2);
            frau.anre_bez = "Firma";
            frau.Status = ElementStatus.Geaendert;
            Assert.False(anreden.Speichere(parameter, frau).HatFehler());
            Assert.False(anreden.Loesche(parameter, anreden.HoleAlle(parameter).Single(x => x.anre_key_anre == 1)).HatFehler());

            // The lookup by text finds the renamed key 2. The deleted "Herr" is not found, and
            // another mandant sees no salutations.
            Assert.Equal(2, anreden.ErmittleSchluesselFuerDieAnrede(parameter, "Firma").Single().anre_key_anre);
            Assert.Empty(anreden.ErmittleSchluesselFuerDieAnrede(parameter, "Herr"));
            Assert.Empty(new AnreImplementation().HoleAlle(_Datenbank.Fuer(120)));

            // With option 5010 set to "1", the lookup by text still returns key 2.
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (119, 5010, '1')");
            Assert.Equal(2, new AnreImplementation().ErmittleSchluesselFuerDieAnrede(parameter, "Firma").Single().anre_key_anre);
        }

        [Fact]
        public void KundensucheDerKasse()
        {
            var parameter = _Datenbank.Fuer(121);
            var meier = Kunde(10, Adresse(1, "Meier", "Hans", "Köln", "hans@meier.de"), Adresse(2, "Zweit", "Adresse", "Bonn"));
            var schulz = Kunde(20, Adresse(1, "Eva", "Schulz", "Bonn"));
            schulz.Adressen[0].adre_plz = "53111";
            schulz.Adressen[0].adre_land = "NL";
            // Customer 30 is marked deleted below, and a customer with number 0 is stored too.
            // Neither appears in the unfiltered search.
            foreach (var kunde in new[] { meier, schulz, Kunde(30, Adresse(1, "Geloescht", "Kunde", "Köln")), Kunde(0, Adresse(1, "Null", "Kunde", "Köln")) })
            {
                new KundenadressenImplementation().Speichere(parameter, kunde);
            }
            Datenbank.Sql(parameter, "UPDATE dbo.kund SET kund_deldat = '2026-01-01' WHERE kund_kund = 30");
            // Customer 40 belongs to mandant 122 and must not show up in mandant 121's searches.
            new KundenadressenImplementation().Speichere(_Datenbank.Fuer(122), Kunde(40, Adresse(1, "Meier", "Anderer", "Köln")));
            Func<StKundSuche, string> suche = s => string.Join(" ", new StKundAuswahlImplementation().SucheKundenFuer(parameter, s).Select(x => x.kund_kund).OrderBy(x => x));

            // A null search object and an empty one both return every active customer, 10 and 20.
            Assert.Equal("10 20", suche(null));
            Assert.Equal("10 20", suche(new StKundSuche()));
            // KundKundVon 11 keeps only numbers from 11 up, and KundKundBis 19 keeps only numbers
            // up to 19.
            Assert.Equal("20", suche(new StKundSuche { KundKundVon = 11 }));
            Assert.Equal("10", suche(new StKundSuche { KundKundBis = 19 }));
            // "*" and "?" act as wildcards. "mei*" finds the short name of customer 10, despite
            // the lowercase pattern.
            Assert.Equal("10", suche(new StKundSuche { KundKurzBez = "mei*" }));
            // Name matches either name line: "Schul?" hits name2 of customer 20, and "Eva" hits
            // its name1.
            Assert.Equal("20", suche(new StKundSuche { Name = "Schul?" }));
            Assert.Equal("20", suche(new StKundSuche { Name = "Eva" }));
            Assert.Equal("20", suche(new StKundSuche { Land = "NL" }));
            // PLZ bounds compare PLZ values: 53111 is from 53000 up, and 50667 is up to 53000.
            Assert.Equal("20", suche(new StKundSuche { PlzVon = "53000" }));
            Assert.Equal("10", suche(new StKundSuche { PlzBis = "53000" }));
            // "Bon" without a wildcard matches no place, so plain text has to match the whole
            // value.
            Assert.Equal("", suche(new StKundSuche { Ort = "Bon" }));
            Assert.Equal("10", suche(new StKundSuche { Strasse = "Haupt*", Email = "*@meier.de" }));
            // Searching by Köln returns a single row for customer 10, whose name1 is Meier.
            Assert.Equal("Meier", new StKundAuswahlImplementation().SucheKundenFuer(parameter, new StKundSuche { Ort = "Köln" }).Single().adre_name1);
        }

        [Fact]
        public void KundenhistorieMitVorgaengen()
        {
            var parameter = _Datenbank.Fuer(123);
            // A customer without bookings gets an empty history.
            Assert.Empty(new KundHistorieImplementation().HoleHistorie(parameter, 5));
            // Seven rows belong to customer 5 of mandant 123. One row is for customer 6 and one
            // for mandant 124, and neither may show up.
            Datenbank.Sql(parameter, "INSERT INTO dbo.bkor (bkor_mandant, bkor_key_agru, bkor_key_aaus, bkor_budat, bkor_anr, bkor_warengrp, bkor_key_lief, bkor_risiko, bkor_farbe, bkor_menge, bkor_key_kund, bkor_buchart, bkor_pos_ref, bkor_verkaeufer) VALUES " +
                "(123, 1, 1, '2026-03-01', 'A1', '1', 1, '', '', 1, 5, 9, 3, 7), (123, 1, 1, '2026-03-01', 'A1', '1', 1, '', '', -1, 5, 18, 3, 7), " +
                "(123, 1, 1, '2026-03-01', 'A1', '1', 1, '', '', 1, 5, 9, 4, 7), (123, 1, 1, '2026-03-02', 'A2', '1', 1, '', '', -1, 5, 18, 3, 7), " +
                "(123, 1, 1, '2026-03-02', 'A3', '1', 1, '', '', 2, 5, 18, 3, 7), (123, 1, 1, '2026-03-02', 'A3', '1', 1, '', '', 1, 5, 16, 3, 7), " +
                "(123, 1, 1, '2026-03-02', 'A3', '1', 1, '', '', 1, 5, 2, 3, 7), (123, 1, 1, '2026-03-02', 'A4', '1', 1, '', '', 1, 6, 9, 3, 7), " +
                "(124, 1, 1, '2026-03-02', 'A4', '1', 1, '', '', 1, 5, 9, 3, 7)");

            var historie = new KundHistorieImplementation().HoleHistorie(parameter, 5);
            // The seven rows of customer 5 become six entries: the two A1 rows of size 3 on the
            // same day are combined into the "AV" entry, and each of the other rows keeps its own
            // code.
            Assert.Equal(new[] { "A1:3:AV", "A1:4:V", "A2:3:AR", "A3:3:A", "A3:3:R", "A3:3:U" }, historie.Select(x => $"{x.Artikelnr}:{x.Groesse}:{x.Vorgang}").OrderBy(x => x));
            // The first entry carries the sale date of the A1 rows.
            Assert.Equal(new DateTime(2026, 3, 1), historie.First().Verkaufsdatum);
        }

        [Fact]
        public void KonditionsgruppenAnlegenUndPflegen()
        {
            var parameter = _Datenbank.Fuer(124);
            var erste = new KondImplementation().ErstelleNeuesElement(parameter);
            // A new condition group gets the next number as text ("1"), an empty name, editor 7,
            // status Neu and the parameter's mandant. Its edit time is current, meaning within the
            // last minute.
            Assert.Equal(new object[] { "1", string.Empty, (short)7, ElementStatus.Neu, 124 }, new object[] { erste.kond_kond, erste.kond_bez, erste.kond_editor, erste.Status, erste.kond_mandant });
            Assert.True(erste.kond_editdat > DateTime.Now.AddMinutes(-1));
            erste.kond_bez = "Stammkunden";
            Assert.False(new KondImplementation().Speichere(parameter, erste).HatFehler());
            var zweite = new KondImplementation().ErstelleNeuesElement(parameter);
            // Once the first group is saved, the next new element is numbered "2".
            Assert.Equal("2", zweite.kond_kond);
            Assert.False(new KondImplementation().Speichere(parameter, zweite).HatFehler());

            var konditionen = new KondImplementation();
            Assert.Equal(new[] { 1, 2 }, konditionen.HoleAlle(parameter).Select(x => x.kond_key_kond).OrderBy(x => x));
            var gelesen = konditionen.HoleAlle(parameter).Single(x => x.kond_kond == "1");
            gelesen.kond_bez = "Vip";
            gelesen.Status = ElementStatus.Geaendert;
            konditionen.Speichere(parameter, gelesen);
            konditionen.Loesche(parameter, konditionen.HoleAlle(parameter).Single(x => x.kond_kond == "2"));
            Assert.Equal("Vip", konditionen.HoleAlle(parameter).Single().kond_bez);
            // This constructor takes a mapper and a session factory, and saving through it still
            // assigns a key.
            var ueberSitzungen = new KondImplementation(new KondMapper(), new DbSessionFactory());
            Assert.False(ueberSitzungen.Speichere(parameter, ueberSitzungen.ErstelleNeuesElement(parameter)).HatFehler());
            // The new group gets key 3, so the deleted group's key 2 is not used again. Mandant
            // 125 sees no groups.
            Assert.Equal(new[] { 1, 3 }, konditionen.HoleAlle(parameter).Select(x => x.kond_key_kond).OrderBy(x => x));
            Assert.Empty(konditionen.HoleAlle(_Datenbank.Fuer(125)));
        }
    }
}
