/*
 * Exercises the customer data layer against the shared Datenbank fixture. Each test takes a
 * parameter object for its own mandant (131 to 141) from Datenbank.Fuer, so the tests do not see
 * each other's rows. Tests may seed rows directly with Datenbank.Sql, then call the Implementation
 * classes. They check the results through HatFehler, the text of Fehlermeldungen, and reads by the
 * same or fresh implementation instances. NeuerKunde, together with the static helpers of
 * KundenTests, builds the customers whose save, load, delete, loyalty point and duplicate merging
 * paths are checked here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Der ganze Kunde: Kundendatenfelder, Ansprechpartner, Freitexte, Attribute, Familienmitglieder und Vereine,
    /// Dubletten, Speichern und Laden mit Banken und Treuepunkten, Löschen und Bereinigen von Dubletten.
    /// Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class KundeTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// The fixture is injected by xUnit through IClassFixture, so every test of this class
        /// receives the same Datenbank instance.
        /// </summary>
        private readonly Datenbank _Datenbank;

        public KundeTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        /// <summary>
        /// Builds an unsaved customer with status Neu, mandant 7, language "D" and the given
        /// addresses. Called without arguments it yields an empty address collection, which
        /// KundeOhneAdresseNamenOderSpracheWirdNichtGespeichert uses for its missing address case.
        /// </summary>
        public static Kunde NeuerKunde(params Adre[] adressen)
        {
            return new Kunde { Status = ElementStatus.Neu, Mandant = 7, Kundendaten = new Kund { kund_spr = "D" }, Adressen = new ObservableCollection<Adre>(adressen) };
        }

        [Fact]
        public void KundendatenfelderPflegen()
        {
            var parameter = _Datenbank.Fuer(131);
            var felder = new KdatImplementation();
            // The list save assigns keys to both new fields, and the next line relies on "Beruf"
            // ending up as key 2.
            Assert.False(felder.SpeichereListe(parameter, new List<Kdat> { new Kdat { kdat_bez = "Hobby", Status = ElementStatus.Neu }, new Kdat { kdat_bez = "Beruf", Status = ElementStatus.Neu } }).HatFehler());
            var beruf = felder.HoleAlle(parameter).Single(x => x.kdat_key_kdat == 2);
            beruf.kdat_bez = "Branche";
            beruf.Status = ElementStatus.Geaendert;
            Assert.False(felder.Speichere(parameter, beruf).HatFehler());
            // Both attribute rows point to field 2, for customers 5 and 6. The next check shows
            // that HoleAlleVerwendeten still returns that field only once.
            new KdzaImplementation().SpeichereListe(parameter, new List<Kdza> { new Kdza { kdza_key_kdat = 2 } }, 5);
            new KdzaImplementation().SpeichereListe(parameter, new List<Kdza> { new Kdza { kdza_key_kdat = 2 } }, 6);
            Assert.Equal("Branche", felder.HoleAlleVerwendeten(parameter).Single().kdat_bez);
            Assert.Equal(2, felder.HoleAlleVerwendetenFuerKunde(parameter, 5).Single().kdat_key_kdat);
            // Customer 7 has no attribute rows, so the per-customer query returns an empty list,
            // not null.
            Assert.Empty(felder.HoleAlleVerwendetenFuerKunde(parameter, 7));
            // Field 1 ("Hobby") is not referenced by any attribute and is deleted here, which
            // leaves only "Branche" in the table.
            Assert.False(felder.Loesche(parameter, felder.HoleAlle(parameter).Single(x => x.kdat_key_kdat == 1)).HatFehler());
            Assert.Equal("Branche", felder.HoleAlle(parameter).Single().kdat_bez);

            var texte = new KdteImplementation();
            Assert.False(texte.Speichere(parameter, new Kdte { kdte_bez = "Notiz", Status = ElementStatus.Neu }).HatFehler());
            var notiz = texte.HoleAlle(parameter).Single();
            // The first free text under an empty mandant gets key 1.
            Assert.Equal(1, notiz.kdte_key_kdte);
            notiz.kdte_bez = "Hinweis";
            notiz.Status = ElementStatus.Geaendert;
            texte.Speichere(parameter, notiz);
            Assert.Equal("Hinweis", texte.HoleAlle(parameter).Single().kdte_bez);
            texte.Loesche(parameter, notiz);
            Assert.Empty(texte.HoleAlle(parameter));

            // One session factory is shared by the two constructor overloads that take it. The
            // calls below cover the mapper-only and the mapper-plus-session-factory constructors
            // for both field and text services.
            var sitzungen = new DbSessionFactory();
            Assert.False(new KdatImplementation(new KdatMapper()).Speichere(parameter, new Kdat { kdat_bez = "Alter", Status = ElementStatus.Neu }).HatFehler());
            Assert.False(new KdatImplementation(new KdatMapper(), sitzungen).Speichere(parameter, new Kdat { kdat_bez = "Kinder", Status = ElementStatus.Neu }).HatFehler());
            Assert.False(new KdteImplementation(new KdteMapper()).Speichere(parameter, new Kdte { kdte_bez = "Info", Status = ElementStatus.Neu }).HatFehler());
            Assert.False(new KdteImplementation(new KdteMapper(), sitzungen).Speichere(parameter, new Kdte { kdte_bez = "Merker", Status = ElementStatus.Neu }).HatFehler());
            // The new fields continue after the highest remaining key 2, giving 3 and 4.
            Assert.Equal(new[] { "2:Branche", "3:Alter", "4:Kinder" }, felder.HoleAlle(parameter).Select(x => $"{x.kdat_key_kdat}:{x.kdat_bez}").OrderBy(x => x));
            // The texts get keys 2 and 3 even though the only text, key 1, was deleted before. Key
            // 1 is therefore not handed out again, although HoleAlle lists nothing at that point.
            Assert.Equal(new[] { "2:Info", "3:Merker" }, texte.HoleAlle(parameter).Select(x => $"{x.kdte_key_kdte}:{x.kdte_bez}").OrderBy(x => x));
        }

        [Fact]
        public void AnsprechpartnerEinesKundenSpeichern()
        {
            var parameter = _Datenbank.Fuer(132);
            // Customer 5 has an active contact with key 1 and a contact with key 4 that carries a
            // deletion date.
            Datenbank.Sql(parameter, "INSERT INTO dbo.kdap (kdap_mandant, kdap_key_kund, kdap_key_kdap, kdap_name, kdap_deldat) VALUES (132, 5, 1, 'Alt', NULL), (132, 5, 4, 'Weg', '2026-01-01')");
            var kontakte = new KdapImplementation();
            var liste = new List<Kdap>
            {
                new Kdap { kdap_name = "Neu", Status = ElementStatus.Neu },
                new Kdap { kdap_name = "", Status = ElementStatus.Neu },
                new Kdap { kdap_key_kund = 5, kdap_key_kdap = 1, kdap_name = "Geaendert", Status = ElementStatus.Geaendert }
            };
            // The list for customer 5 holds a new contact, a new contact with an empty name, and a
            // change to contact 1. The expected result below shows "Neu" received key 5, one past
            // the deleted row's key 4, and the empty-named entry left no listed row.
            Assert.False(kontakte.SpeichereListe(parameter, liste, 5).HatFehler());
            // The helper returns key and name pairs, sorted. The second argument narrows the
            // result to one contact key, or to all of them when it is null.
            Func<int, int?, string[]> anschriften = (kunde, nummer) => kontakte.HoleAlleAnschriftenFuer(parameter, kunde, nummer).Select(x => $"{x.kdap_key_kdap}:{x.kdap_name}").OrderBy(x => x).ToArray();
            Assert.Equal(new[] { "1:Geaendert", "5:Neu" }, anschriften(5, null));

            // This overload takes no customer argument and uses each element's kdap_key_kund
            // instead. Deleting contact 1 of customer 5 and adding a contact for customer 6 in one
            // call gives the new contact key 1. Contact keys are therefore counted per customer.
            Assert.False(kontakte.SpeichereListe(parameter, new List<Kdap> { new Kdap { kdap_key_kund = 5, kdap_key_kdap = 1, Status = ElementStatus.Geloescht }, new Kdap { kdap_key_kund = 6, kdap_name = "Andere", Status = ElementStatus.Neu } }).HatFehler());
            Assert.Equal(new[] { "5:Neu" }, anschriften(5, null));
            Assert.Equal(new[] { "5:Neu" }, anschriften(5, 5));
            Assert.Equal(new[] { "1:Andere" }, anschriften(6, null));

            // A customer key of 0 is rejected with ArgumentOutOfRangeException before the empty
            // list is looked at. A null list raises ArgumentNullException.
            Assert.Throws<ArgumentOutOfRangeException>(() => kontakte.SpeichereListe(parameter, new List<Kdap>(), 0));
            Assert.Throws<ArgumentNullException>(() => kontakte.SpeichereListe(parameter, null, 5));
        }

        [Fact]
        public void FreitexteUndAttributeErsetzen()
        {
            var parameter = _Datenbank.Fuer(133);
            var freitexte = new KdztImplementation();
            freitexte.SpeichereListe(parameter, new List<Kdzt> { new Kdzt() }, 6);
            // For customer 5, one text keeps its explicit key 3 and the unkeyed one gets 4, one
            // past it. Customer 6's text saved above got key 1.
            Assert.False(freitexte.SpeichereListe(parameter, new List<Kdzt> { new Kdzt { kdzt_key_kdzt = 3 }, new Kdzt() }, 5).HatFehler());
            Func<string[]> texte = () => freitexte.HoleAlle(parameter).Select(x => $"{x.kdzt_key_kund}:{x.kdzt_key_kdzt}").OrderBy(x => x).ToArray();
            Assert.Equal(new[] { "5:3", "5:4", "6:1" }, texte());
            // Saving a list for customer 5 replaces all of that customer's texts: only key 2
            // remains. Customer 6's row is untouched.
            Assert.False(freitexte.SpeichereListe(parameter, new List<Kdzt> { new Kdzt { kdzt_key_kdzt = 2 } }, 5).HatFehler());
            Assert.Equal(new[] { "5:2", "6:1" }, texte());

            var attribute = new KdzaImplementation();
            // Attributes are replaced per customer in the same way. Fields 1 and 2 are gone after
            // the second save, which leaves only field 3.
            attribute.SpeichereListe(parameter, new List<Kdza> { new Kdza { kdza_key_kdat = 1 }, new Kdza { kdza_key_kdat = 2 } }, 5);
            Assert.False(attribute.SpeichereListe(parameter, new List<Kdza> { new Kdza { kdza_key_kdat = 3 } }, 5).HatFehler());
            Assert.Equal(3, attribute.HoleAlle(parameter).Single().kdza_key_kdat);

            Assert.Throws<ArgumentOutOfRangeException>(() => freitexte.SpeichereListe(parameter, new List<Kdzt>(), 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => attribute.SpeichereListe(parameter, new List<Kdza>(), 0));
        }

        [Fact]
        public void FamilienmitgliederUndVereineAendernUndEntfernen()
        {
            var parameter = _Datenbank.Fuer(134);
            // Two entries are seeded with keys 5 and 6. The insert carries no customer column.
            Datenbank.Sql(parameter, "INSERT INTO dbo.kdzk (kdzk_mandant, kdzk_key_kdzk, kdzk_name) VALUES (134, 5, 'Anna'), (134, 6, 'Sportverein')");
            // The first element has no key but is marked Geaendert, the second is marked Neu, and
            // the third removes key 6.
            var liste = new List<Kdzk>
            {
                new Kdzk { kdzk_name = "Anne", Status = ElementStatus.Geaendert },
                new Kdzk { kdzk_name = "Neu", Status = ElementStatus.Neu },
                new Kdzk { kdzk_key_kdzk = 6, Status = ElementStatus.Entfernt }
            };
            Assert.False(new KdzkImplementation().SpeichereListe(parameter, liste, 5).HatFehler());
            // After saving for customer 5, exactly one row is left: key 5, renamed to "Anne". The
            // new entry added no row and key 6 is gone.
            Assert.Equal("5:Anne", new KdzkImplementation().HoleAlle(parameter).Select(x => $"{x.kdzk_key_kdzk}:{x.kdzk_name}").Single());
        }

        [Fact]
        public void KundenlisteNummerierenUndDublettenPflegen()
        {
            var parameter = _Datenbank.Fuer(135);
            // Entries 1 and 2 are seeded under mandant 135.
            Datenbank.Sql(parameter, "INSERT INTO dbo.kube (kube_mandant, kube_kube, kube_bez) VALUES (135, 1, 'Eins'), (135, 2, 'Zwei')");
            // An element with status Empty is not written, so entry 1 keeps "Eins". Loeschen
            // removes entry 2, and the two new elements are numbered by the service; the test
            // expects 5 and 6.
            var liste = new List<Kube>
            {
                new Kube { kube_kube = 1, kube_bez = "Leer", Status = ElementStatus.Empty },
                new Kube { kube_kube = 2, Status = ElementStatus.Loeschen },
                new Kube { kube_bez = "Drei", Status = ElementStatus.Neu },
                new Kube { kube_bez = "Vier", Status = ElementStatus.Neu }
            };
            Assert.False(new KubeImplementation().SpeichereListe(parameter, liste).HatFehler());
            Assert.Equal(new[] { "1:Eins", "5:Drei", "6:Vier" }, new KubeImplementation().HoleAlle(parameter).Select(x => $"{x.kube_kube}:{x.kube_bez}").OrderBy(x => x));

            var dubletten = new KuduImplementation();
            Assert.False(dubletten.Speichere(parameter, new Kudu { kudu_key_kund = 5, Status = ElementStatus.Neu }).HatFehler());
            Assert.Equal(5, dubletten.HoleAlle(parameter).Single().kudu_key_kund);
            dubletten.Loesche(parameter, dubletten.HoleAlle(parameter).Single());
            Assert.Empty(dubletten.HoleAlle(parameter));
        }

        [Fact]
        public void KundeneigenschaftenInEinerTransaktion()
        {
            var parameter = _Datenbank.Fuer(136);
            // Builds a customer with a given key, one new contact, one free text and the given
            // attributes, so that all three lists go through KundeneigenschaftenImplementation in
            // one call.
            Func<int, Kdza[], Kunde> kunde = (schluessel, attribute) => new Kunde
            {
                Kundendaten = new Kund { kund_key_kund = schluessel },
                Ansprechpartner = new ObservableCollection<Kdap> { new Kdap { kdap_name = "Kontakt", Status = ElementStatus.Neu } },
                Freitexte = new ObservableCollection<Kdzt> { new Kdzt() },
                Kundenattribute = new ObservableCollection<Kdza>(attribute)
            };
            Assert.False(new KundeneigenschaftenImplementation().Speichere(parameter, kunde(5, new[] { new Kdza { kdza_key_kdat = 1 } })).HatFehler());
            // Customer 6 lists the same attribute field twice, and the save reports an error.
            Assert.True(new KundeneigenschaftenImplementation().Speichere(parameter, kunde(6, new[] { new Kdza { kdza_key_kdat = 1 }, new Kdza { kdza_key_kdat = 1 } })).HatFehler());

            Assert.Equal("Kontakt", new KdapImplementation().HoleAlleAnschriftenFuer(parameter, 5, null).Single().kdap_name);
            // The contact and the free text of customer 6 are missing too, and each table holds
            // only customer 5's row. The failed save therefore left none of its three lists
            // behind.
            Assert.Empty(new KdapImplementation().HoleAlleAnschriftenFuer(parameter, 6, null));
            Assert.Equal(5, new KdztImplementation().HoleAlle(parameter).Single().kdzt_key_kund);
            Assert.Equal(5, new KdzaImplementation().HoleAlle(parameter).Single().kdza_key_kund);
        }

        [Fact]
        public void KundeSpeichernUndLaden()
        {
            var parameter = _Datenbank.Fuer(137);
            var kunden = new KundeImplementation();
            // An empty mandant starts customer numbering at 1.
            Assert.Equal(1, kunden.LadeNeueKundennummer(parameter));
            new KdatImplementation().Speichere(parameter, new Kdat { kdat_bez = "Hobby", Status = ElementStatus.Neu });
            // The e-mail address is passed with leading and trailing spaces, and the read below
            // expects it trimmed.
            var kunde = NeuerKunde(KundenTests.Adresse(1, "Meier", "Hans", "Köln", " hm@x.de "));
            // The address type is set to 0 here, and the read expects KundenAdresseTyp, so saving
            // sets the type.
            kunde.Adressen[0].adre_typ = 0;
            kunde.Banken.Add(new Bank { bank_nummer = 1, Status = ElementStatus.Neu });
            kunde.Ansprechpartner.Add(new Kdap { kdap_name = "Kontakt", Status = ElementStatus.Neu });
            kunde.Kundenattribute.Add(new Kdza { kdza_key_kdat = 1 });
            Assert.False(kunden.Speichere(parameter, kunde).HatFehler());
            var schluessel = kunde.Kundendaten.kund_key_kund;
            // A duplicate row for the new key is inserted directly, so the load below also fills
            // Kundendubletten.
            Datenbank.Sql(parameter, $"INSERT INTO dbo.kudu (kudu_mandant, kudu_key_kund) VALUES (137, {schluessel})");

            var gelesen = new KundeImplementation().HoleKundeFuer(parameter, schluessel);
            // Expected after loading: customer number 1, the given verbund number, the address
            // type reset, the trimmed e-mail, the field name "Hobby" resolved from the attribute,
            // and a bank carrying the customer key and the customer address type. The duplicate
            // row points to the same key.
            Assert.Equal(new object[] { 1m, "070000000001", (byte)AdressenTyp.KundenAdresseTyp, "hm@x.de", "Hobby", schluessel, (byte)AdressenTyp.KundenAdresseTyp, schluessel },
                new object[] { gelesen.Kundendaten.kund_kund, gelesen.Kundendaten.kund_verbundnr, gelesen.Adressen.Single().adre_typ, gelesen.Adressen.Single().adre_email,
                    gelesen.Eigenschaften.Single().kdat_bez, gelesen.Banken.Single().bank_key_bank, gelesen.Banken.Single().bank_typ, gelesen.Kundendubletten.Single().kudu_key_kund });
            // IposNl is not set on this parameter. In TreuepunkteAlsDifferenzBuchen, where it is
            // set, Treuepunkte is filled after loading.
            Assert.Null(gelesen.Treuepunkte);
            // The loaded customer carries no contacts, although one was saved. The contact is read
            // through KdapImplementation instead.
            Assert.Empty(gelesen.Ansprechpartner);
            Assert.Equal("Kontakt", new KdapImplementation().HoleAlleAnschriftenFuer(parameter, schluessel, null).Single().kdap_name);
            // An unknown key yields a Kunde object whose Kundendaten is null, not a null Kunde.
            Assert.Null(kunden.HoleKundeFuer(parameter, 99).Kundendaten);
            // An empty filter list returns every customer of the mandant. A null list throws.
            Assert.Equal(schluessel, kunden.HoleAlleFuerFilter(parameter, new List<Filterkriterium>()).Single().Kundendaten.kund_key_kund);
            Assert.Throws<ArgumentNullException>(() => kunden.HoleAlleFuerFilter(parameter, null));
            // After customer 1 is saved, the next free number is 2.
            Assert.Equal(2, kunden.LadeNeueKundennummer(parameter));
            // The customer name is name1 and name2 joined by a space: "Meier" and "Hans" give
            // "Meier Hans".
            Assert.Equal("Meier Hans", kunden.LadeKundenname(parameter, schluessel));

            // An option row 5010 with value "1" is added for the mandant. The same load must still
            // return the customer number and the duplicate.
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (137, 5010, '1')");
            var verschluesselt = new KundeImplementation().HoleKundeFuer(parameter, schluessel);
            Assert.Equal(new object[] { 1m, schluessel }, new object[] { verschluesselt.Kundendaten.kund_kund, verschluesselt.Kundendubletten.Single().kudu_key_kund });
        }

        [Fact]
        public void KundeOhneAdresseNamenOderSpracheWirdNichtGespeichert()
        {
            var parameter = _Datenbank.Fuer(138);
            var ohneName = NeuerKunde(KundenTests.Adresse(1, null, "Hans", "Köln"));
            var ohneSprache = NeuerKunde(KundenTests.Adresse(1, "Meier", "Hans", "Köln"));
            ohneSprache.Kundendaten.kund_spr = null;
            // Each dictionary key is the resource key of the single error message that the
            // matching invalid customer must produce.
            var faelle = new Dictionary<string, Kunde> { { "Kunde_hat_keine_Adresse", NeuerKunde() }, { "Name_und_Firmenname_sind_nicht_gefuellt", ohneName }, { "Keine_Sprache_zugeordnet", ohneSprache } };
            foreach (var fall in faelle)
            {
                // Each invalid customer carries a new contact. The check on kdap below shows that
                // a rejected customer stores no contact either.
                fall.Value.Ansprechpartner.Add(new Kdap { kdap_name = "Kontakt", Status = ElementStatus.Neu });
                Assert.Equal(StaticsResourcen.Resourcen[fall.Key], new KundeImplementation().Speichere(parameter, fall.Value).Fehlermeldungen.Single().Fehlermeldung);
            }
            Assert.Empty(new KundeImplementation().HoleAlleFuerFilter(parameter, new List<Filterkriterium>()));
            Assert.Empty(new KdapImplementation().HoleAlle(parameter));
            // The failed saves use up no customer number, so the next one is still 1.
            Assert.Equal(1, new KundeImplementation().LadeNeueKundennummer(parameter));
        }

        [Fact]
        public void TreuepunkteAlsDifferenzBuchen()
        {
            var parameter = _Datenbank.Fuer(139);
            // With IposNl set, the loaded customer has a Treuepunkte object to edit.
            parameter.IposNl = true;
            var kunde = NeuerKunde(KundenTests.Adresse(1, "Meier", "Hans", "Köln"));
            new KundeImplementation().Speichere(parameter, kunde);
            var schluessel = kunde.Kundendaten.kund_key_kund;
            // Each pass reloads the customer and sets a new point total. Saving a negative total
            // fails, which the assertion encodes as expected error equals punkte < 0.
            foreach (var punkte in new[] { 50m, 30m, -5m })
            {
                kunde = new KundeImplementation().HoleKundeFuer(parameter, schluessel);
                kunde.Status = ElementStatus.Geaendert;
                kunde.Treuepunkte.lkor_punkte = punkte;
                kunde.Treuepunkte.Status = ElementStatus.Geaendert;
                Assert.Equal(punkte < 0, new KundeImplementation().Speichere(parameter, kunde).HatFehler());
            }
            Assert.Equal(30m, new KundeImplementation().HoleKundeFuer(parameter, schluessel).Treuepunkte.lkor_punkte);
            // The bookings are differences between the totals: 50 from 0, then 30 − 50 = −20. The
            // rejected −5 added no booking, so the stored total stays 30.
            Assert.Equal(new[] { -20m, 50m }, new LkorImplementation().HoleAlle(parameter).Select(x => x.lkor_punkte).OrderBy(x => x));
        }

        [Fact]
        public void KundeLoeschen()
        {
            var parameter = _Datenbank.Fuer(140);
            foreach (var nummer in new[] { 10, 20 })
            {
                // Customers 10 and 20 are created through the address service, each with one
                // address.
                new KundenadressenImplementation().Speichere(parameter, KundenTests.Kunde(nummer, KundenTests.Adresse(1, "Meier", "Hans", "Köln")));
            }
            var kunden = new KundeImplementation();
            var zehn = kunden.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "kund_kund", 10)).Single();
            Assert.False(kunden.Loesche(parameter, zehn).HatFehler());
            // After deleting 10, the cash register search lists only customer 20.
            Assert.Equal("20", string.Join(" ", new StKundAuswahlImplementation().SucheKundenFuer(parameter, null).Select(x => x.kund_kund)));
            // Deleting the same customer again fails with the message for customer number 10,
            // formatted as "Nr.: 10".
            Assert.Equal(string.Format(StaticsResourcen.Resourcen["KundeKonnteNichtGeloeschtWerden"], "Nr.: 10"), kunden.Loesche(parameter, zehn).Fehlermeldungen.Single().Fehlermeldung);
            // A Kunde without Kundendaten fails with the general operation failed message.
            Assert.Equal(StaticsResourcen.Resourcen["VorgangFehlgeschlagen"], kunden.Loesche(parameter, new Kunde()).Fehlermeldungen.Single().Fehlermeldung);

            // With option 5010 set to "1", deleting customer 20 still succeeds, and a second
            // attempt fails.
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (140, 5010, '1')");
            var zwanzig = kunden.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "kund_kund", 20)).Single();
            Assert.False(kunden.Loesche(parameter, zwanzig).HatFehler());
            Assert.Empty(new StKundAuswahlImplementation().SucheKundenFuer(parameter, null));
            Assert.True(kunden.Loesche(parameter, zwanzig).HatFehler());
        }

        [Fact]
        public void DublettenBereinigen()
        {
            var parameter = _Datenbank.Fuer(141);
            // Customer 1 is flagged as an employee, customer 2 has a total quantity of 3, and
            // customers 3 and 4 have neither.
            Datenbank.Sql(parameter, "INSERT INTO dbo.kund (kund_mandant, kund_key_kund, kund_kund, kund_ist_mitarbeiter, kund_total_menge) VALUES (141, 1, 1, 1, 0), (141, 2, 2, 0, 3), (141, 3, 3, 0, 0), (141, 4, 4, 0, 0)");
            Datenbank.Sql(parameter, "INSERT INTO dbo.lkor (lkor_mandant, lkor_key_kund, lkor_punkte, lkor_buchart, lkor_budat) VALUES (141, 3, 20, 1, '2026-03-01'), (141, 4, 5, 1, '2026-03-01')");
            Datenbank.Sql(parameter, "INSERT INTO dbo.bkor (bkor_mandant, bkor_key_agru, bkor_key_aaus, bkor_budat, bkor_anr, bkor_warengrp, bkor_key_lief, bkor_risiko, bkor_farbe, bkor_menge, bkor_key_kund, bkor_buchart, bkor_pos_ref, bkor_verkaeufer) VALUES " +
                "(141, 1, 1, '2026-03-01', 'A1', '1', 1, '', '', 1, 3, 9, 3, 7)");
            var kunden = new KundeImplementation();
            // Runs the merge from one customer into another and joins all error texts, so an empty
            // string means success.
            Func<int, int, string> bereinige = (von, an) => string.Join(" ", kunden.BereinigeDubletten(parameter, von, an).Fehlermeldungen.Select(x => x.Fehlermeldung));

            // Merging away the employee is refused, and so is merging customer 2 with its nonzero
            // quantity, each with its own resource message.
            Assert.Equal(StaticsResourcen.Resourcen["DerKundeIstEinMitarbeiter"], bereinige(1, 4));
            Assert.Equal(StaticsResourcen.Resourcen["DerKundeHatOffeneAuswahlen"], bereinige(2, 4));
            // A target key that does not exist yields a message naming that key.
            Assert.Equal("Den Kunden 99 gibt es nicht.", bereinige(3, 99));
            Assert.Equal(string.Empty, bereinige(3, 4));
            // Merging 3 into 4 adds 3's 20 points to 4's 5, giving 25.
            Assert.Equal(25m, new LkorImplementation().HoleTreuepunkteFuer(parameter, 4).lkor_punkte);
            // The history row of customer 3 now belongs to customer 4, and customer 3 has none
            // left.
            Assert.Equal("A1", new KundHistorieImplementation().HoleHistorie(parameter, 4).Single().Artikelnr);
            Assert.Empty(new KundHistorieImplementation().HoleHistorie(parameter, 3));
        }
    }
}
