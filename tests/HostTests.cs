/*
 * Starts every service in a host on a local port once per test class and calls them through WCF
 * proxies, comparing replies with the same implementation classes called in-process or with data
 * read back afterwards. Dienste is the class fixture: it extends Datenbank, so tests get tenant
 * parameters as well as the port and host list, and its Dispose stops the hosts before releasing
 * the database. Client builds a proxy whose address path is the implementation class name,
 * matching the base address path the tests look up in Hosts. The last test sends raw SOAP requests
 * to hosts no earlier test has used and expects each to answer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Einstellungenverwaltung;
using IPOS.Host;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// All tests share one Dienste instance; each works under its own tenant via Fuer, except the
    /// first, which uses the fixture's Parameter.
    /// </summary>
    public class HostTests : IClassFixture<HostTests.Dienste>
    {
        /// <summary>
        /// Die Datenbank der Klasse und ein Host mit allen Services für alle ihre Tests.
        /// </summary>
        public class Dienste : Datenbank, IDisposable
        {
            /// <summary>
            /// The port is chosen first because StarteDienste needs it to build the hosts'
            /// addresses.
            /// </summary>
            public Dienste()
            {
                Port = Program.FreierPort();
                Hosts = Program.StarteDienste(Port);
            }

            public int Port { get; }

            /// <summary>
            /// Tests find a service by the single base address path of its host, which is "/"
            /// followed by the class name.
            /// </summary>
            public List<ServiceHost> Hosts { get; }

            /// <summary>
            /// Dienste lists IDisposable itself, so this hiding method, not the base one, is what
            /// IDisposable.Dispose calls; it stops the hosts and only then disposes the database.
            /// </summary>
            public new void Dispose()
            {
                Program.StoppeDienste(Hosts);
                base.Dispose();
            }
        }

        /// <summary>
        /// Named like the other test classes' field, but it holds Dienste, giving access to Port
        /// and Hosts as well.
        /// </summary>
        private readonly Dienste _Datenbank;

        public HostTests(Dienste dienste)
        {
            _Datenbank = dienste;
        }

        /// <summary>
        /// T is the service contract; klasse must equal the implementation class name, since that
        /// is the path under which the host listens.
        /// </summary>
        private static T Client<T>(int port, string klasse)
        {
            // A new factory is made for every call, with the binding from Program so client and
            // host agree.
            return new ChannelFactory<T>(Program.Binding(), $"http://127.0.0.1:{port}/{klasse}").CreateChannel();
        }

        [Fact]
        public void ClientRuftRollenUndStartwerteUeberDenHost()
        {
            var port = _Datenbank.Port;
            var hosts = _Datenbank.Hosts;
            Assert.Contains(hosts, x => x.BaseAddresses.Single().AbsolutePath == "/BenutzerRollenImplementation");
            // Editor is set to 501, the same id as the user saved next, who is then put in the
            // role.
            var parameter = _Datenbank.Parameter;
            parameter.Editor = 501;
            var benutzer = new Benu { benu_userid = 501, benu_domainlogin = "FIRMA\\olga", Status = ElementStatus.Neu };
            Assert.False(Client<IBenuService>(port, "BenuImplementation").Speichere(parameter, benutzer).HatFehler());
            // Every permission collection is set, empty where not used; the role holds one form
            // permission and the new user.
            var rolle = new BenutzerRolle
            {
                Rolle = new Bero { bero_bez = "Filiale", Status = ElementStatus.Hinzugefuegt },
                Formularberechtigungen = new ObservableCollection<Fobe> { new Fobe { fobe_formular = "VerControl" } },
                Systemberechtigungen = new ObservableCollection<Sybe>(),
                Auswertungberechtigungen = new ObservableCollection<Aube>(),
                MerkmalsbearbeitungBerechtigungen = new ObservableCollection<Mebe>(),
                BenutzerInRolle = new ObservableCollection<Benu> { benutzer }
            };
            var rollen = Client<IBenutzerRollenService>(port, "BenutzerRollenImplementation");
            // The new key comes back as text and is parsed to load the role again.
            var schluessel = int.Parse(rollen.Speichere(parameter, rolle).EingefuegterSchluessel);

            var gelesen = rollen.HoleFuerRolle(parameter, schluessel);
            // The same read done in-process gives the reference the host reply must equal.
            var inProzess = new BenutzerRollenImplementation().HoleFuerRolle(parameter, schluessel);
            Assert.Equal(inProzess.Rolle.bero_bez, gelesen.Rolle.bero_bez);
            Assert.Equal(inProzess.Formularberechtigungen.Single().fobe_formular, gelesen.Formularberechtigungen.Single().fobe_formular);
            Assert.Equal((short)501, gelesen.BenutzerInRolle.Single().benu_userid);

            var werte = Client<IStartUpService>(port, "StartUpImplementation").LadeStartUpWerte(parameter);
            var werteInProzess = new StartUpImplementation().LadeStartUpWerte(parameter);
            // Flattens the menu: an item with sub-items is replaced by them, a leaf is kept, and
            // each becomes Text:Meldung, so both start-up replies compare as string arrays.
            Func<StartUpWerte, string[]> meldungen = x => x.Menuepunkte.SelectMany(y => y.SubMenuepunkte.Any() ? y.SubMenuepunkte : new[] { y }.ToList()).Select(y => y.Text + ":" + y.Meldung).ToArray();
            Assert.Equal(meldungen(werteInProzess), meldungen(werte));
            // The effective permissions are expected to hold the role's single form permission,
            // VerControl.
            Assert.Equal("VerControl", werte.EffektiveBerechtigungen.Formularberechtigungen.Single().fobe_formular);
        }

        [Fact]
        public void ClientPrueftFarbhierarchieUndFedasUeberDenHost()
        {
            Assert.Contains(_Datenbank.Hosts, x => x.BaseAddresses.Single().AbsolutePath == "/FedasImplementation");
            var parameter = _Datenbank.Fuer(2);
            // The option is saved in-process before any host call; the host works on the same
            // database.
            new OptiImplementation().Speichere(parameter, new Opti { opti_option = 512, opti_wert = "1", Status = ElementStatus.Neu });
            var farben = Client<IFarbService>(_Datenbank.Port, "FarbImplementation");
            // Colour 1 is saved first, so 12 finds its parent 1; 34 is rejected because parent 3,
            // its code without the last character, is missing.
            Assert.Empty(farben.Speichere(parameter, new Farb { farb_farbe = "1", Status = ElementStatus.Neu }).Fehlermeldungen);
            Assert.Empty(farben.Speichere(parameter, new Farb { farb_farbe = "12", Status = ElementStatus.Neu }).Fehlermeldungen);
            Assert.Equal("Farbe 34: die übergeordnete Farbe 3 gibt es nicht.", farben.Speichere(parameter, new Farb { farb_farbe = "34", Status = ElementStatus.Neu }).Fehlermeldungen.Single().Fehlermeldung);

            new FkatImplementation().Speichere(parameter, new Fkat { fkat_fkat = "1", fkat_bez = "Schuhe", Status = ElementStatus.Neu });
            var fedas = Client<IFedasService>(_Datenbank.Port, "FedasImplementation");
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "fedas", "1");
            // Filter fedas = 1 finds one entry, and its FkatBezeichnung must be the same
            // in-process and over the host.
            Assert.Equal(new FedasImplementation().HoleAlleFuerFilter(parameter, filter).Single().FkatBezeichnung, fedas.HoleAlleFuerFilter(parameter, filter).Single().FkatBezeichnung);
            Assert.Empty(fedas.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "fedas", "9")));
            Assert.False(fedas.IstFedasGueltig(parameter, "12345"));
        }

        [Fact]
        public void ClientSpeichertUndPrueftWarengruppenUeberDenHost()
        {
            var parameter = _Datenbank.Fuer(3);
            var warengruppen = Client<IWgruService>(_Datenbank.Port, "WgruImplementation");
            // Saving 123 with hierarchy is expected to create 1, 12 and 123 together.
            Assert.Empty(warengruppen.SpeichereWarengruppeMitHierarchie(parameter, "123", "Schuhe").Fehlermeldungen);
            Assert.Empty(warengruppen.Speichere(parameter, new Wgru { wgru_warengrp = "45", Status = ElementStatus.Neu }).Fehlermeldungen);
            Assert.Equal(new[] { "1", "12", "123", "45" }, warengruppen.HoleAlle(parameter).Select(x => x.wgru_warengrp).OrderBy(x => x));
            // 45 was saved plainly without a parent, so the check reports the missing group 4 as
            // its only message.
            Assert.Equal("Warengruppe 45: die übergeordnete Warengruppe 4 gibt es nicht.", warengruppen.PruefeWarengruppenhierarchie(parameter).Fehlermeldungen.Single().Fehlermeldung);
        }

        [Fact]
        public void ClientLegtZahlungsartenUndRabattlistenUeberDenHostAn()
        {
            var parameter = _Datenbank.Fuer(4);
            var zahlungsarten = Client<IZaarService>(_Datenbank.Port, "ZaarImplementation");
            // The flag is true for the two cash calls and false for the card; both cash calls are
            // expected to yield number 1 and the card number 2.
            Assert.Equal(new byte[] { 1, 1, 2 }, new[] { "Bar", "Bar", "Karte" }.Select((x, i) => zahlungsarten.ErstelleNeuesElement(parameter, x, i < 2).zaar_zahlungsart));
            Assert.Equal("Bar", zahlungsarten.LadeZahlungsart(parameter, 1).zaar_bez);
            // The card entry, created with the flag false, is not found by name, and HoleAlle
            // below holds only the cash entry.
            Assert.Null(zahlungsarten.LadeZahlungsartAnhandBezeichnung(parameter, "Karte"));
            Assert.Equal("Bar", new ZaarImplementation().HoleAlle(parameter).Single().zaar_bez);

            var rabatte = Client<IRabfService>(_Datenbank.Port, "RabfImplementation");
            var liste = new List<Rabf> { new Rabf { rabf_typ = 1, rabf_key_rabk = 5, rabf_key_aaus = 1 }, new Rabf { rabf_typ = 1, rabf_key_rabk = 5, rabf_key_aaus = 2 } };
            // Two rows share type and rabk 5 and differ in aaus, and are saved in one transaction.
            Assert.Empty(rabatte.SpeichereListeInTransaktion(parameter, liste).Fehlermeldungen);
            liste[1].rabf_key_rabk = 6;
            // After the second row's rabk changes to 6, saving the list again fails, and the host
            // passes the error to the client as a FaultException.
            Assert.ThrowsAny<FaultException>(() => rabatte.SpeichereListeInTransaktion(parameter, liste));
            // The stored rows still show aaus 1 and 2 after the failed call.
            Assert.Equal(new[] { 1, 2 }, new RabfImplementation().HoleAlle(parameter).Select(x => x.rabf_key_aaus).OrderBy(x => x));
        }

        [Fact]
        public void ClientSuchtBenutzerUndWaehrungenUeberDenHost()
        {
            var parameter = _Datenbank.Fuer(5);
            // Both inserted names start with Gre; the second row has benu_deldat set.
            Datenbank.Sql(parameter, "INSERT INTO dbo.benu (benu_userid, benu_name, benu_deldat) VALUES (505, 'Greta', NULL), (506, 'Gregor', '2026-01-02')");
            var benutzer = Client<IStBenuAuswahlService>(_Datenbank.Port, "StBenuAuswahlImplementation");
            // The star search matches both names, but only the row without a delete date is
            // expected.
            Assert.Equal("Greta", benutzer.SucheBenutzerFuer(parameter, new StBenuSuche { Name = "Gre*" }).Single().benu_name);

            var waehrungen = Client<IWaerService>(_Datenbank.Port, "WaerImplementation");
            Assert.Empty(waehrungen.Speichere(parameter, new Waer { waer_waer = "CHF", Status = ElementStatus.Neu }).Fehlermeldungen);
            Assert.True(waehrungen.IstWaehrungVorhanden(parameter, "CHF"));
            // An empty code does not count as an existing currency.
            Assert.False(waehrungen.IstWaehrungVorhanden(parameter, string.Empty));
        }

        [Fact]
        public void ClientVerteiltAufFilialenUndSuchtLieferantenUeberDenHost()
        {
            var parameter = _Datenbank.Fuer(6);
            var filialen = Client<IFiliService>(_Datenbank.Port, "FiliImplementation");
            Assert.False(filialen.Speichere(parameter, new Fili { fili_key_fili = 61, fili_fili = 1, fili_kurz = "Eins", Status = ElementStatus.Neu }).HatFehler());
            Assert.Equal("Eins", filialen.HoleSortierteKurzlisteDerFilialen(parameter).Single().fili_kurz);

            var verteilung = Client<IVertService>(_Datenbank.Port, "VertImplementation").HoleSuchergebnisFuer(parameter, "G:S:1", 10, default(GruppierungsebeneTyp), string.Empty);
            // The result element is cast because Wert holds a more general type; its text is
            // expected to equal the search text.
            Assert.Equal("G:S:1", ((VertSuche)verteilung.Wert.Single()).vert_bez);
            Assert.False(Client<IKassService>(_Datenbank.Port, "KassImplementation").SpeichereKasse(parameter, new Kass { kass_key_fili = 61, kass_kasse = 1, Status = ElementStatus.Neu }).Erfolgreich);

            Assert.False(Client<ILiefService>(_Datenbank.Port, "LiefImplementation").Speichere(parameter, new Lief { lief_key_lief = 61, lief_lief = 7, lief_kurz = "Lowa", Status = ElementStatus.Neu }).HatFehler());
            var auswahl = Client<IStLiefAuswahlService>(_Datenbank.Port, "StLiefAuswahlImplementation");
            // The star search on the short name finds the supplier saved just before.
            Assert.Equal("Lowa", auswahl.SucheLieferantenFuer(parameter, new StLiefSuche { Suchtext = "Lo*" }).Single().lief_kurz);
        }

        [Fact]
        public void ClientSuchtArtikelUndBarcodesUeberDenHost()
        {
            // Creates articles under tenant 7 and returns the parameters for them; tenant 8 below
            // gets the same call with null.
            var parameter = ArtikelsucheTests.LegeArtikelAn(_Datenbank.Fuer(7), 3);
            foreach (var klasse in new[] { "ArtikelSucheImplementation", "RvwArtikelSucheImplementation", "GroesseSucheImplementation", "GroesseSucheMitBestandImplementation",
                                           "GroessenSucheMitTransferbestandImplementation", "BarcodeSucherIpos", "BarcodeSucherFremdEan", "BarcodeSucherAind" })
            {
                // Each search class must have its own host with the class name as path.
                Assert.Contains(_Datenbank.Hosts, x => x.BaseAddresses.Single().AbsolutePath == "/" + klasse);
            }
            var suche = Client<IArtikelSucheService>(_Datenbank.Port, "ArtikelSucheImplementation");
            // Hits are compared as group key, size and position strings, so in-process and host
            // results can be compared as arrays.
            Func<IEnumerable<ArtikelSuche>, string[]> treffer = x => x.Select(y => $"{y.agru_key_agru}/{y.grps_groesse}/{y.grps_pos_ref}").ToArray();
            Assert.Equal(treffer(new ArtikelSucheImplementation().HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "4711", 10)),
                treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "4711", 10)));
            // This barcode is expected to give one hit with an empty size and position 255.
            Assert.Equal(new[] { "10//255" }, treffer(suche.HoleSuchergebnisViaArtikelnummer(parameter, string.Empty, "070000100102", 10)));
            // Tenant 8 was set up with null, and the same kind of barcode finds nothing there.
            Assert.Empty(suche.HoleSuchergebnisViaArtikelnummer(ArtikelsucheTests.LegeArtikelAn(_Datenbank.Fuer(8), null), string.Empty, "080000100102", 10));
            Assert.Equal(new[] { "10/39/2" }, treffer(Client<IBarcodeSucher>(_Datenbank.Port, "BarcodeSucherIpos").HoleSuchergebnis(parameter, "0000100102", 1)));
        }

        [Fact]
        public void ClientHoltGruppierungenUndSuchtJeGruppierungsebeneUeberDenHost()
        {
            var parameter = _Datenbank.Fuer(9);
            // A colour, two trademarks and the labels give the group search entries for several
            // levels.
            Datenbank.Sql(parameter, "INSERT INTO dbo.farb (farb_mandant, farb_farbe) VALUES (9, 'ROT')");
            Datenbank.Sql(parameter, "INSERT INTO dbo.trmk (trmk_mandant, trmk_trademark, trmk_bez) VALUES (9, 'ADI', 'Adidas'), (9, 'NIK', 'Nike')");
            SuchlistenTests.LegeEtikettenAn(parameter);
            // Entries are compared as display key, group key and name, so in-process and host
            // results compare as arrays.
            Func<IEnumerable<GruppierungSuche>, string[]> gruppierungen = x => x.Select(y => $"{y.AnzeigeSchluessel}:{y.KeyGruppierung}:{y.GruppierungBezeichnung}").ToArray();
            Assert.Equal(gruppierungen(new GruppierungSucheImplementation().HoleSuchergebnis(parameter, string.Empty, 0)),
                gruppierungen(Client<IGruppierungSucheService>(_Datenbank.Port, "GruppierungSucheImplementation").HoleSuchergebnis(parameter, string.Empty, 0)));

            var suche = Client<IIAbbildungSucheService>(_Datenbank.Port, "AbbildungSucheImplementation");
            // Search text AD at the trademark level matches only one of the two trademarks.
            Assert.Equal("Adidas", SuchlistenTests.Bezeichnungen(suche.HoleSuchergebnisFuer(parameter, "AD", 10, GruppierungsebeneTyp.Handelsmarke, string.Empty)));
            // The in-process call uses an overload without the last text argument, while the host
            // contract takes it.
            Assert.Equal(SuchlistenTests.Bezeichnungen(new AbbildungSucheImplementation().HoleSuchergebnisFuer(parameter, "e", 10, GruppierungsebeneTyp.EtikettenTyp)),
                SuchlistenTests.Bezeichnungen(suche.HoleSuchergebnisFuer(parameter, "e", 10, GruppierungsebeneTyp.EtikettenTyp, string.Empty)));
            Assert.Equal("Artikel Preis", SuchlistenTests.Bezeichnungen(suche.HoleSuchergebnisFuer(parameter, "e", 10, GruppierungsebeneTyp.EtikettenTyp, string.Empty)));
        }

        [Fact]
        public void ClientSpeichertUndSuchtKundenUeberDenHost()
        {
            var parameter = _Datenbank.Fuer(10);
            var kunden = Client<Interfaces.IKundenadressenService>(_Datenbank.Port, "KundenadressenImplementation");
            // Saves customer 3 with one address.
            Assert.False(kunden.Speichere(parameter, KundenTests.Kunde(3, KundenTests.Adresse(1, "Sommer", "Ute", "Hamburg"))).HatFehler());
            var gelesen = kunden.Lade(parameter, 3);
            // The short name is expected as surname, a comma and first name, with no space.
            Assert.Equal("Sommer,Ute", gelesen.Kundendaten.kund_kurz);
            Assert.Equal("Hamburg", gelesen.Adressen.Single().adre_ort);
            // The star search on the surname prefix finds customer 3.
            Assert.Equal(3, Client<IStKundAuswahlService>(_Datenbank.Port, "StKundAuswahlImplementation").SucheKundenFuer(parameter, new StKundSuche { Name = "Som*" }).Single().kund_kund);
        }

        [Fact]
        public void ClientSpeichertUndLaedtGanzenKundenUeberDenHost()
        {
            var parameter = _Datenbank.Fuer(11);
            var kunden = Client<IKundeService>(_Datenbank.Port, "KundeImplementation");
            var kunde = KundeTests.NeuerKunde(KundenTests.Adresse(1, "Winter", "Jan", "Bremen"));
            // The bank is added to the new customer before saving, so it is stored with the
            // customer.
            kunde.Banken.Add(new Bank { bank_nummer = 1, Status = ElementStatus.Neu });
            Assert.False(kunden.Speichere(parameter, kunde).HatFehler());
            var gelesen = kunden.HoleKundeFuer(parameter, 1);
            // Customer 1 is expected to get this twelve-digit value as verbundnr.
            Assert.Equal("070000000001", gelesen.Kundendaten.kund_verbundnr);
            Assert.Equal(1, gelesen.Banken.Single().bank_key_bank);
            // Deleting the customer just read back is expected to work over the host as well.
            Assert.False(kunden.Loesche(parameter, gelesen).HatFehler());
        }

        [Fact]
        public void ClientSpeichertEinstellungenUndFilterUeberDenHost()
        {
            var parameter = _Datenbank.Fuer(12);
            var filter = Client<IMakroFilterService>(_Datenbank.Port, "MakroFilterImplementation");
            var objekte = new Filterobjekte { Filterkriterien = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "agru_farbe", "rot") };
            // The filter is saved under the macro name Rot and loaded again by that name below.
            Assert.False(filter.FilterSpeichern(parameter, objekte, new List<Gruppierungsebene>(), new Makro { makro_bezeichnung = "Rot" }).HatFehler());
            Assert.Equal("rot", filter.LadeEinenFilter(parameter, "Rot").Filterkriterien.Single().Wert);

            var konditionen = Client<IArtikelVkKonditionenService>(_Datenbank.Port, "ArtikelVkKonditionenImplementation");
            // Only one price-point row is new; the other lists are empty and the tenant data is a
            // new object, so only the row is expected to come back.
            var neu = new ArtikelVkKonditionen { Eckpreislagen = new List<Akep> { new Akep { akep_bis_vk = 15, Status = ElementStatus.Neu } }, Zugaben = new List<Akzu>(), Verkaufskonditionen = new List<Akvk>(), Mandantenstammdaten = new GwvMandantendaten() };
            Assert.False(konditionen.SpeichereKonditionen(parameter, neu).FehlerObjekt.HatFehler());
            var gelesen = konditionen.HoleKonditionen(parameter);
            // Checks the stored row's 15 and the Cent unit that comes back with it.
            Assert.Equal(new object[] { 15m, Kleinstemuenzeinheit.Cent }, new object[] { gelesen.Eckpreislagen.Single().akep_bis_vk, gelesen.KleinsteMuenzeinheit });

            var einstellungen = Client<IAeinService>(_Datenbank.Port, "AeinImplementation");
            // This service takes the parameters last; the row is visible and maps the attribute to
            // farb_farbe.
            einstellungen.SpeichereAlle(new ObservableCollection<Aein> { new Aein { aein_kontext = "Artikel", aein_attribut = "Farbe", aein_spalten = "farb_farbe", aein_istSichtbar = true } }, parameter);
            Assert.Equal("farb_farbe", einstellungen.HoleAnzuzeigendeAttribute(parameter).Single());
        }

        [Fact]
        public void ClientErzeugtUndSperrtGutscheineUeberDenHost()
        {
            var parameter = _Datenbank.Fuer(13);
            var gutscheine = Client<IGutscheinService>(_Datenbank.Port, "GutscheinImplementation");
            // Reuses the voucher tests' parameters; start 1 with count 2 gives H1 and H2.
            var erzeugt = gutscheine.ErzeugeGutscheine(parameter, GutscheineTests.Erzeugen("H", 1, 2), false);
            // Compared in the order the host returns them, not sorted as in the voucher tests.
            Assert.Equal(new[] { "H1", "H2" }, erzeugt.Wert.Select(x => x.Nummer).ToArray());
            var gesperrt = gutscheine.GutscheineSperren(parameter, erzeugt.Wert.ToList());
            Assert.All(gesperrt.Wert, x => Assert.Equal((byte)GutscheinStatus.Gesperrt, x.GutscheinStatus));
            Assert.Equal(2, gutscheine.HoleAlle(parameter).Count);

            // A history row is inserted with SQL, so the history service has one entry to find.
            Datenbank.Sql(parameter, "INSERT INTO dbo.guth (guth_mandant, guth_key_guth, guth_nummer, guth_editdat) VALUES (13, 1, 'H1', '2026-12-01 10:00:00')");
            var historie = Client<IGutscheinHistorieService>(_Datenbank.Port, "GutscheinHistorieImplementation");
            Assert.Equal("H1", historie.HoleGutscheinHistorie(parameter, new GutscheinHistorieFilterParameter { Gutscheinnummer = "H1" }).Wert.Single().guth_nummer);
        }

        [Fact]
        public void ClientHoltMarktplaetzeUeberDenHost()
        {
            var parameter = _Datenbank.Fuer(14);
            var marktplaetze = Client<IMaplService>(_Datenbank.Port, "MaplImplementation");
            Assert.False(marktplaetze.SpeichereListe(parameter, new List<Mapl> { new Mapl { mapl_key_mkto = 2, mapl_key_agru = 10, mapl_key_aaus = 1, Status = ElementStatus.Neu } }).HatFehler());
            // Reads back the entry for group 10 and aaus 1, whatever its active state.
            Assert.Equal(2, marktplaetze.HoleAlleMaplAktivUndNichtAktiv(parameter, 10, 1).Single().mapl_key_mkto);
        }
        [Fact]
        public void ClientSpeichertMailkontenUndSpaltendefinitionenUeberDenHost()
        {
            var parameter = _Datenbank.Fuer(15);
            var konten = Client<IMktoService>(_Datenbank.Port, "MktoImplementation");
            // The host creates the new account, and the test fills it before saving the list.
            var konto = konten.ErstelleNeuesElement(parameter);
            konto.mkto_format = "Amazon";
            konto.mkto_mailserververbindungsart = MailserverVerbindungsart.SMTP;
            konto.mkto_kennwort = "geheim";
            Assert.False(konten.SpeichereListe(parameter, new List<Mkto> { konto }).HatFehler());
            // The password set above must come back unchanged from the method that decrypts it.
            Assert.Equal("geheim", konten.HoleAlleMailkontenFuerSmtpVersandMitEntschluesseltemPasswort(parameter).Single().mkto_kennwort);

            var definitionen = Client<IFergService>(_Datenbank.Port, "FergImplementation");
            Assert.False(definitionen.SpeichereListe(parameter, new List<Ferg> { new Ferg { ferg_key_ferg = 1, ferg_listentyp = "BL", ferg_spalte = "a", Status = ElementStatus.Neu } }).HatFehler());
            Assert.Equal("a", definitionen.HoleAlleFuer(parameter, "BL", 1).Single().ferg_spalte);
            // A column row alone yields no list definitions, and no Ampl rows exist for this
            // tenant.
            Assert.Empty(definitionen.HoleListenDefinitionen(parameter, "BL", false));
            Assert.Empty(Client<IAmplService>(_Datenbank.Port, "AmplImplementation").HoleAlle(parameter));
        }

        [Fact]
        public void ClientSpeichertTasksUeberDenHost()
        {
            var parameter = _Datenbank.Fuer(16);
            var tasks = Client<ITaskService>(_Datenbank.Port, "TaskImplementation");
            // Task here is the entity from the imported namespaces, not the threading type, which
            // the last test writes in full.
            Assert.False(tasks.SpeichereListe(parameter, new List<Task> { new Task { task_vorgang = (short) Tasks.AlteTransfersLoeschen, task_aktiv = true, Status = ElementStatus.Neu } }).HatFehler());
            Assert.True(tasks.HoleAlle(parameter).Single().task_aktiv);
        }

        [Fact]
        public void GleichzeitigeErsteAnfragenBeantwortenDieServices()
        {
            // Takes 21 hosts still in the Created state, i.e. not yet moved on by any earlier
            // call; fewer than 21 makes neue[20] throw.
            var neue = _Datenbank.Hosts.Where(x => x.State == CommunicationState.Created).Select(x => x.BaseAddresses.Single().AbsolutePath).Take(21).ToList();
            // The first 20 paths are used once and the 21st six times: 26 requests, so several
            // first requests reach one service at the same moment.
            var adressen = neue.Take(20).Concat(Enumerable.Repeat(neue[20], 6)).ToList();
            var antworten = new string[adressen.Count];
            // Up to 24 requests run in parallel, and each writes only its own slot of antworten.
            System.Threading.Tasks.Parallel.For(0, adressen.Count, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 24 }, i =>
            {
                using (var client = new WebClient())
                {
                    client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                    // Action "x" matches no operation, and the body is empty, so a service that
                    // receives the request answers with a fault.
                    client.Headers["SOAPAction"] = "\"x\"";
                    try
                    {
                        // A fault comes back as an error status, so UploadString throws; a call
                        // that does not throw leaves its slot null, and the check below fails.
                        client.UploadString($"http://127.0.0.1:{_Datenbank.Port}{adressen[i]}", "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body/></s:Envelope>");
                    }
                    catch (WebException fehler) when (fehler.Response != null)
                    {
                        antworten[i] = new StreamReader(fehler.Response.GetResponseStream()).ReadToEnd();
                    }
                }
            });
            // Every reply must be the action-mismatch fault, which shows each service took and
            // dispatched its request.
            Assert.All(antworten, x => Assert.Contains("Action 'x' did not match any operations", x));
        }
    }
}
