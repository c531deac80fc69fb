/*
 * Runs the settings services against the shared Datenbank fixture, each test under its own
 * Mandant. Missing reference rows such as branches, roles, currencies or options are seeded
 * directly with Datenbank.Sql. The Editor of the ServerParameter acts as the current user. Several
 * tests change it on the same parameter object to show how results differ between a user's own
 * rows and the default rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Auswertung;
using GlobaleDefinitionen.Einstellungenverwaltung;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Einstellungen: Artikeleinstellungen, Eckpreislagen, Verkaufskalkulation und -konditionen, Home-Kacheln,
    /// Werte je Benutzer, gespeicherte Filter. Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class EinstellungenTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// Shared by every test of this class; tests stay apart by their Mandant number.
        /// </summary>
        private readonly Datenbank _Datenbank;

        public EinstellungenTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        /// <summary>
        /// Builds an article setting that is always editable; spalten holds a comma-separated
        /// column list such as "farb_farbe, farb_bez".
        /// </summary>
        private static Aein Einstellung(string kontext, string attribut, string spalten, bool sichtbar, bool pflicht = false)
        {
            return new Aein { aein_kontext = kontext, aein_attribut = attribut, aein_spalten = spalten, aein_istSichtbar = sichtbar, aein_istEditierbar = true, aein_istPflichtfeld = pflicht };
        }

        /// <summary>
        /// Sorted attribute names, so assertions do not depend on the order rows come back in.
        /// </summary>
        private static string[] Attribute(IEnumerable<Aein> einstellungen)
        {
            return einstellungen.Select(x => x.aein_attribut).OrderBy(x => x).ToArray();
        }

        [Fact]
        public void ArtikeleinstellungenSpeichernUndAbfragen()
        {
            var parameter = _Datenbank.Fuer(151);
            var service = new AeinImplementation();
            // Saving the three Artikel settings afterwards replaces "Alt", while the later
            // Lieferant save leaves the Artikel rows in place.
            service.SpeichereAlle(new ObservableCollection<Aein> { Einstellung("Artikel", "Alt", "alt", true) }, parameter);
            Assert.False(service.SpeichereAlle(new ObservableCollection<Aein>
            {
                Einstellung("Artikel", "Farbe", "farb_farbe, farb_bez", true, true),
                Einstellung("Artikel", "Groesse", "grps_groesse", true),
                Einstellung("Artikel", "Preis", "vk", false, true)
            }, parameter).HatFehler());
            service.SpeichereAlle(new ObservableCollection<Aein> { Einstellung("Lieferant", "Iln", "lief_iln", true, true) }, parameter);

            var artikel = service.HoleAlle(parameter).Where(x => x.aein_kontext == "Artikel").ToList();
            Assert.Equal(new[] { "Farbe", "Groesse", "Preis" }, Attribute(artikel));
            // Each saved row carries the editor of the parameter, 7.
            Assert.All(artikel, x => Assert.Equal(7, x.aein_editor));
            // Visible settings of every context are split at the commas and trimmed. Preis is
            // invisible, so "vk" is missing. Sorting on StartsWith("l") only moves "lief_iln" to
            // the end, keeping the order of the rest.
            Assert.Equal(new[] { "farb_farbe", "farb_bez", "grps_groesse", "lief_iln" }, service.HoleAnzuzeigendeAttribute(parameter).OrderBy(x => x.StartsWith("l")).ToArray());
            // Preis is required but invisible, so only the visible required Farbe contributes its
            // columns.
            Assert.Equal(new[] { "farb_farbe", "farb_bez" }, service.HolePflichtAttributeFuer(parameter, "Artikel").ToArray());
            // An attribute is returned only when all its columns appear in the list; the trailing
            // space in "farb_bez " still matches.
            Assert.Equal(new[] { "Farbe" }, service.HoleSchluessellisteFuer(parameter, "Artikel", new List<string> { "farb_bez ", "farb_farbe" }).ToArray());
            // Without "farb_farbe" Farbe is incomplete, and "lief_iln" belongs to another context.
            Assert.Empty(service.HoleSchluessellisteFuer(parameter, "Artikel", new List<string> { "farb_bez", "lief_iln" }));
            Assert.Empty(service.HoleSchluessellisteFuer(parameter, "Artikel", new List<string>()));
            // Preis is invisible and "O'Neil" is not known, so only Farbe is returned.
            Assert.Equal(new[] { "Farbe" }, service.ErmittleSichtbareKennzahlenFelder(parameter, new List<string> { "Farbe", "Preis", "O'Neil" }).ToArray());
            Assert.Equal(new[] { "Iln" }, Attribute(service.HoleMerkmaleFuer(parameter, "Lieferant")));
            Assert.False(service.HoleMarktplaetzeAnzeigen(parameter));
            // The flag turns true once a visible Shop setting named Marktplaetze exists.
            service.SpeichereAlle(new ObservableCollection<Aein> { Einstellung("Shop", "Marktplaetze", null, true) }, parameter);
            Assert.True(service.HoleMarktplaetzeAnzeigen(parameter));
            // An empty or null context throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => service.HolePflichtAttributeFuer(parameter, string.Empty));
            Assert.Throws<ArgumentNullException>(() => service.HoleSchluessellisteFuer(parameter, null, new List<string> { "vk" }));
        }

        [Fact]
        public void ArtikeleinstellungenBleibenBeiLeererListeUndFehlerImLaufStehen()
        {
            var parameter = _Datenbank.Fuer(152);
            var service = new AeinImplementation();
            service.SpeichereAlle(new ObservableCollection<Aein> { Einstellung("Artikel", "Farbe", "farb_farbe", true) }, parameter);
            // An empty list reports no error and removes nothing.
            Assert.False(service.SpeichereAlle(new ObservableCollection<Aein>(), parameter).HatFehler());
            var doppelt = Einstellung("Artikel", "Groesse", "grps_groesse", true);
            // The same object twice makes the save fail, and the whole run is undone: Groesse and
            // Preis are missing and Farbe stays.
            Assert.True(service.SpeichereAlle(new ObservableCollection<Aein> { doppelt, doppelt, Einstellung("Artikel", "Preis", "vk", true) }, parameter).HatFehler());
            Assert.Equal(new[] { "Farbe" }, Attribute(service.HoleAlle(parameter)));
        }

        [Fact]
        public void EinstellungenMitBerechtigungHolen()
        {
            var parameter = _Datenbank.Fuer(153);
            Datenbank.Sql(parameter, "INSERT INTO dbo.aeik (aeik_mandant, aeik_key_aeik, aeik_merkmal) VALUES (153, 1, 'Farbe'), (153, 2, 'Material')");
            // Role 1 is limited, role 2 may do everything.
            Datenbank.Sql(parameter, "INSERT INTO dbo.bero (bero_mandant, bero_key_bero, bero_bez, bero_darf_alles) VALUES (153, 1, 'Einkauf', 0), (153, 2, 'Chef', 1)");
            // User 7 has role 1 only, user 8 has both roles, user 9 has a role only under Mandant
            // 154.
            Datenbank.Sql(parameter, "INSERT INTO dbo.robe (robe_mandant, robe_key_bero, robe_userid) VALUES (153, 1, 7), (153, 1, 8), (153, 2, 8), (154, 2, 9)");
            // Role 1 may see only the feature Material.
            Datenbank.Sql(parameter, "INSERT INTO dbo.mebe (mebe_mandant, mebe_key_bero, mebe_merkmal) VALUES (153, 1, 'Material')");
            var service = new AeikImplementation();
            // The lambda changes Editor on the shared parameter, which is how the current user is
            // chosen.
            Func<short, string[]> merkmale = editor =>
            {
                parameter.Editor = editor;
                return service.HoleAlleMitBerechtigung(parameter).Select(x => x.aeik_merkmal).ToArray();
            };
            Assert.Equal(new[] { "Material" }, merkmale(7));
            Assert.Equal(new[] { "Farbe", "Material" }, merkmale(8));
            Assert.Empty(merkmale(9));
            Assert.Empty(service.HoleAlleMitBerechtigung(null));
        }

        [Fact]
        public void EckpreislagenSpeichernUndHolen()
        {
            var parameter = _Datenbank.Fuer(154);
            var service = new AkepImplementation();
            Assert.False(service.SpeichereListe(parameter, new List<Akep>
            {
                new Akep { akep_bis_vk = 10, akep_rundung = 9, Status = ElementStatus.Neu },
                new Akep { Status = ElementStatus.Neu },
                new Akep { akep_bis_vk = 100, akep_abzug = 1, Status = ElementStatus.Neu }
            }).HatFehler());
            // The empty tier is not saved and keys are assigned 1 and 2 in order; each entry is
            // formatted as key:bis_vk:rundung.
            Assert.Equal(new[] { "1:10:9", "2:100:0" }, service.HoleEckpreislagen(parameter, "EUR").Select(x => $"{x.akep_key_akep}:{x.akep_bis_vk:0}:{x.akep_rundung}").ToArray());

            var ohne = _Datenbank.Fuer(155);
            // Mandant 155 has no tiers of its own, only a currency row with rounding and
            // deduction.
            Datenbank.Sql(ohne, "INSERT INTO dbo.waer (waer_waer, waer_rundung, waer_abzug) VALUES ('CHF', 5, 0.05)");
            var standard = service.HoleEckpreislagen(ohne, "CHF").Single();
            // Without tiers one fallback tier is built from the currency, reaching up to
            // decimal.MaxValue.
            Assert.Equal(new object[] { decimal.MaxValue, (byte)5, 0.05m }, new object[] { standard.akep_bis_vk, standard.akep_rundung, standard.akep_abzug });
            // An unknown currency yields no tier at all.
            Assert.Empty(service.HoleEckpreislagen(ohne, "XYZ"));
        }

        [Fact]
        public void VerkaufskalkulationSpeichernUndFuerLieferantenHolen()
        {
            var parameter = _Datenbank.Fuer(156);
            var service = new AkvkImplementation();
            Assert.False(service.SpeichereListe(parameter, new List<Akvk>
            {
                new Akvk { akvk_warengrp = "HO", Status = ElementStatus.Neu },
                new Akvk { Status = ElementStatus.Neu },
                new Akvk { akvk_key_lief = 3, akvk_bis_ek = 50, akvk_kalkulation = 2.5m, Status = ElementStatus.Neu }
            }).HatFehler());
            // The empty entry is not saved, so two remain.
            Assert.Equal(2, service.HoleAlle(parameter).Count);
            // The supplier entry was saved second and has key 2.
            Assert.Equal(2, service.HoleAlleFuerLieferanten(parameter, 3).Single().akvk_key_akvk);
            Assert.Empty(service.HoleAlleFuerLieferanten(null, 3));
        }

        /// <summary>
        /// Seeds the option values passed in for 351 and 350, Mandant master data with a GWV amount
        /// and reason GW, two reduction reasons, a calculation without supplier (HO) and one for
        /// supplier 3 (DA), plus a Zugabe saved through the service.
        /// </summary>
        private static void LegeKonditionenAn(ServerParameter parameter, string rundung, string muenze)
        {
            var m = parameter.Mandant;
            Datenbank.Sql(parameter, $"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES ({m}, 351, '{rundung}'), ({m}, 350, '{muenze}')");
            Datenbank.Sql(parameter, $"INSERT INTO dbo.mans (mans_mandant, mans_gwv_betrag, mans_gwv_redgru) VALUES ({m}, 25, 'GW')");
            Datenbank.Sql(parameter, $"INSERT INTO dbo.redu (redu_mandant, redu_redgru, redu_bez) VALUES ({m}, 'GW', 'Gutschein'), ({m}, 'RP', 'Restposten')");
            Datenbank.Sql(parameter, $"INSERT INTO dbo.akvk (akvk_mandant, akvk_key_akvk, akvk_key_lief, akvk_warengrp) VALUES ({m}, 1, 0, 'HO'), ({m}, 2, 3, 'DA')");
            Assert.False(new AkzuImplementation().Speichere(parameter, new Akzu { akzu_bez = "Tasche", Status = ElementStatus.Neu }).HatFehler());
        }

        [Fact]
        public void VerkaufskonditionenHolenUndSpeichern()
        {
            var parameter = _Datenbank.Fuer(157);
            LegeKonditionenAn(parameter, "2", "1");
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (157, 352, 'RP')");
            var service = new ArtikelVkKonditionenImplementation();
            var konditionen = service.HoleKonditionen(parameter);
            // "2" at option 351 reads as ZweiNachKommaStellen and "1" at option 350 as FuenfCent.
            Assert.Equal(Rundungsart.ZweiNachKommaStellen, konditionen.Rundungsart);
            Assert.Equal(Kleinstemuenzeinheit.FuenfCent, konditionen.KleinsteMuenzeinheit);
            // The reason code from option 352 is shown with its description: "RP" + " " +
            // "Restposten".
            Assert.Equal("RP Restposten", konditionen.ReduzierungsgrundBezeichnung);
            // Only the calculation without a supplier is returned; the DA entry for supplier 3 is
            // not.
            Assert.Equal("HO", konditionen.Verkaufskonditionen.Single().akvk_warengrp);
            Assert.Equal("Tasche", konditionen.Zugaben.Single().akzu_bez);
            Assert.Empty(konditionen.Eckpreislagen);
            Assert.Equal(25, konditionen.Mandantenstammdaten.GwvBetrag);
            Assert.Equal("GW Gutschein", konditionen.Mandantenstammdaten.GwvReduzierungsgrundBezeichnung);

            konditionen.Rundungsart = Rundungsart.EinsNachKommaStelle;
            konditionen.KleinsteMuenzeinheit = Kleinstemuenzeinheit.ZehnCent;
            // After saving, this reason replaces RP, so the description below reads "GW
            // Gutschein".
            konditionen.ZugabeReduzierungsgrund = "GW";
            konditionen.Eckpreislagen.Add(new Akep { akep_bis_vk = 20, akep_rundung = 9, Status = ElementStatus.Neu });
            konditionen.Mandantenstammdaten.GwvBetrag = 30;
            konditionen.Zugaben.Add(new Akzu { akzu_bez = "Schnuersenkel", Status = ElementStatus.Neu });
            Assert.False(service.SpeichereKonditionen(parameter, konditionen).FehlerObjekt.HatFehler());
            var gelesen = service.HoleKonditionen(parameter);
            Assert.Equal(new object[] { Rundungsart.EinsNachKommaStelle, Kleinstemuenzeinheit.ZehnCent, "GW Gutschein", 30m, 20m },
                new object[] { gelesen.Rundungsart, gelesen.KleinsteMuenzeinheit, gelesen.ReduzierungsgrundBezeichnung, gelesen.Mandantenstammdaten.GwvBetrag, gelesen.Eckpreislagen.Single().akep_bis_vk });
            // The added Zugabe is saved next to the existing one.
            Assert.Equal(new[] { "Schnuersenkel", "Tasche" }, gelesen.Zugaben.Select(x => x.akzu_bez).OrderBy(x => x));

            // The constructor taking a mapper and a session factory reads and writes the same
            // data.
            var ueberSitzungen = new ArtikelVkKonditionenImplementation(new ArtikelVkKonditionenMapper(), new DbSessionFactory());
            gelesen.KleinsteMuenzeinheit = Kleinstemuenzeinheit.FuenfCent;
            Assert.False(ueberSitzungen.SpeichereKonditionen(parameter, gelesen).FehlerObjekt.HatFehler());
            var neuGelesen = ueberSitzungen.HoleKonditionen(parameter);
            Assert.Equal(new object[] { Kleinstemuenzeinheit.FuenfCent, "GW Gutschein" }, new object[] { neuGelesen.KleinsteMuenzeinheit, neuGelesen.ReduzierungsgrundBezeichnung });
        }

        [Fact]
        public void VerkaufskonditionenMitFehlendenUngueltigenUndFalschenOptionen()
        {
            var service = new ArtikelVkKonditionenImplementation();
            var ohne = service.HoleKonditionen(_Datenbank.Fuer(158));
            // Without options the defaults are EinsNachKommaStelle, Cent and an empty reason.
            Assert.Equal(new object[] { Rundungsart.EinsNachKommaStelle, Kleinstemuenzeinheit.Cent, string.Empty }, new object[] { ohne.Rundungsart, ohne.KleinsteMuenzeinheit, ohne.ZugabeReduzierungsgrund });

            var ungueltig = _Datenbank.Fuer(159);
            LegeKonditionenAn(ungueltig, "0", "3");
            // "3" at option 350 is no valid coin value and falls back to Cent.
            Assert.Equal(Kleinstemuenzeinheit.Cent, service.HoleKonditionen(ungueltig).KleinsteMuenzeinheit);

            var falsch = _Datenbank.Fuer(160);
            // "rund" at option 351 is not a number; the read fails inside _HoleRundungsart, which
            // is logged, and Verkaufskonditionen stays null.
            LegeKonditionenAn(falsch, "rund", "1");
            var leer = service.HoleKonditionen(falsch);
            Assert.Null(leer.Verkaufskonditionen);
            Assert.Contains("_HoleRundungsart", Datenbank.Log());
        }

        [Fact]
        public void HomeKachelnFuerBenutzerUndStandard()
        {
            var parameter = _Datenbank.Fuer(161);
            Datenbank.Sql(parameter, "INSERT INTO dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz, fili_bez, fili_iln) VALUES (161, 1, 1, 'A', 'A', ''), (161, 2, 2, 'B', 'B', ''), (161, 3, 3, 'C', 'C', '')");
            // User 0 holds the default tiles; user 7 switches HomeKachelUmsatz off and picks
            // branch 3 for the yesterday's-sales tile.
            Datenbank.Sql(parameter, "INSERT INTO dbo.cein (cein_mandant, cein_formular, cein_userid, cein_konstante, cein_inhalt, cein_aktiv) VALUES "
                + "(161, 'HomeControl', 0, 'HomeKachelMenue', 1, 1), (161, 'HomeControl', 0, 'HomeKachelMenue', 2, 1), (161, 'HomeControl', 0, 'HomeKachelUmsatz', 0, 1), "
                + "(161, 'HomeControl', 7, 'HomeKachelUmsatz', 0, 0), (161, 'HomeControl', 7, 'HomeKachelUmsatzGesternFiliale', 3, 1), (161, 'Kasse', 0, 'KasseKachel', 0, 1)");
            var service = new CeinImplementation();
            Func<IEnumerable<Cein>, string[]> kacheln = x => x.Select(y => $"{y.cein_konstante}:{y.cein_inhalt}:{y.cein_lfdnr}:{y.cein_aktiv}").ToArray();
            // For user 7 the branch tile is listed once per branch, the chosen branch 3 first with
            // lfdnr 1, then branches 1 and 2. The default tiles without a user row appear
            // inactive, with HomeKachelMenue only once.
            Assert.Equal(new[]
            {
                "HomeKachelUmsatz:0:0:False", "HomeKachelUmsatzGesternFiliale:3:1:True", "HomeKachelUmsatzGesternFiliale:1:2:True",
                "HomeKachelUmsatzGesternFiliale:2:3:True", "HomeKachelMenue:1:0:False"
            }, kacheln(service.HoleAlleEinstellungenFuer(parameter, "HomeControl")));
            Assert.Equal(new[] { "KasseKachel:0:0:True" }, kacheln(service.HoleAlleEinstellungenFuer(parameter, "Kasse")));
            // Only active user rows are returned, here the branch tile with lfdnr 0.
            Assert.Equal(new[] { "HomeKachelUmsatzGesternFiliale:3:0:True" }, kacheln(service.HoleAktiveEinstellungenFuer(parameter, "HomeControl")));
            parameter.Editor = 8;
            // User 8 has no rows of their own and gets the active defaults, one per constant, so
            // HomeKachelMenue 2 is missing.
            Assert.Equal(new[] { "HomeKachelMenue:1:0:True", "HomeKachelUmsatz:0:0:True" }, kacheln(service.HoleAktiveEinstellungenFuer(parameter, "HomeControl")));
            Assert.Throws<ArgumentNullException>(() => service.HoleAktiveEinstellungenFuer(null, "HomeControl"));
        }

        [Fact]
        public void WerteJeBenutzerSpeichernUndHolen()
        {
            var parameter = _Datenbank.Fuer(162);
            var service = new EinstellungImplementation();
            Func<short, string, Einstellung> wert = (editor, text) => new Einstellung { einst_control = "ArtikelControl", einst_bez = "Spalten", einst_editor = editor, einst_wert = text };
            // Konstanten.DefaultEditor marks the value used for users without their own row.
            Assert.False(service.SpeichereOderAktualisiereListe(new List<Einstellung> { wert(7, "a"), wert(Konstanten.DefaultEditor, "standard") }, parameter).HatFehler());
            // A second save for editor 7 updates the existing row, so Single finds only "b".
            Assert.False(service.SpeichereOderAktualisiereListe(new List<Einstellung> { wert(7, "b") }, parameter).HatFehler());
            var filter = Filterkriterium.FilterkriterienFuer<Einstellung>(Filtertyp.Und, Operator.Gleich, x => x.einst_control, "ArtikelControl");
            Assert.Equal("b", service.HoleAlleFuerFilter(parameter, filter).Single().einst_wert);
            parameter.Editor = 8;
            // Editor 8 has no own row and receives the DefaultEditor value.
            Assert.Equal("standard", service.HoleAlleFuerFilter(parameter, filter).Single().einst_wert);
            Assert.Empty(service.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Einstellung>(Filtertyp.Und, Operator.Gleich, x => x.einst_control, "KasseControl")));
        }

        /// <summary>
        /// Hands Ausfuehren to the Aktion delegate, so each test plugs in its own subtask.
        /// </summary>
        private class Aufgabe : IStandardWertTask<Kdte>
        {
            public Action<ServerParameter, Kdte, IList<Standardwert>, string> Aktion { get; set; }

            public void Ausfuehren(ServerParameter serverParameter, Kdte abbildung, IList<Standardwert> standardwerte, string control)
            {
                Aktion(serverParameter, abbildung, standardwerte, control);
            }
        }

        [Fact]
        public void StandardwerteUeberTeilaufgabenSpeichernLadenUndOptionErmitteln()
        {
            var parameter = _Datenbank.Fuer(163);
            var speichern = new StandardwerteSpeichern<Kdte>();
            speichern.SubTasks.Add(new Aufgabe { Aktion = (p, kdte, werte, control) => werte.Add(new Standardwert { stand_control = control, stand_bez = "kdte_bez", stand_editor = p.Editor, stand_wert = kdte.kdte_bez }) });
            // Saving twice for the same control leaves a single row; the Single in the load
            // subtask would throw otherwise.
            Assert.False(speichern.SpeichereStandardwerte(parameter, new Kdte { kdte_bez = "Notiz" }, "KdteControl").HatFehler());
            Assert.False(speichern.SpeichereStandardwerte(parameter, new Kdte { kdte_bez = "Hinweis" }, "KdteControl").HatFehler());

            var laden = new StandardwerteLaden<Kdte>();
            laden.SubTasks.Add(new Aufgabe { Aktion = (p, kdte, werte, control) => kdte.kdte_bez = werte.Single(x => x.stand_control == control).stand_wert });
            var geladen = new Kdte();
            laden.LadeStandardwerte(parameter, Filterkriterium.FilterkriterienFuer<Standardwert>(Filtertyp.Und, Operator.Gleich, x => x.stand_control, "KdteControl"), geladen, "KdteControl");
            Assert.Equal("Hinweis", geladen.kdte_bez);

            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (163, 400, '12')");
            var optionen = new List<int>();
            var ermittler = new OptionsErmittler(new OptiImplementation());
            // The option value is passed to the callback as an int; the missing option 401 passes
            // 0.
            ermittler.ErmittleIntWertFuer(parameter, 400, optionen.Add);
            ermittler.ErmittleIntWertFuer(parameter, 401, optionen.Add);
            Assert.Equal(new[] { 12, 0 }, optionen);
        }

        [Fact]
        public void FilterAlsMakroSpeichernUndLaden()
        {
            var parameter = _Datenbank.Fuer(164);
            var service = new MakroFilterImplementation();
            Func<string, Filterobjekte> filter = farbe => new Filterobjekte { Filterkriterien = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "agru_farbe", farbe) };
            Assert.False(service.FilterSpeichern(parameter, filter("rot"), new List<Gruppierungsebene>(), new Makro { makro_bezeichnung = "Farbe" }).HatFehler());
            // Saving under the same macro name again replaces the filter instead of adding a
            // second macro.
            Assert.False(service.FilterSpeichern(parameter, filter("blau"), new List<Gruppierungsebene>(), new Makro { makro_bezeichnung = "Farbe" }).HatFehler());
            var makro = service.HoleAlle(parameter).Single();
            // The form is the fixed NetFilter constant and the caption is the macro name.
            Assert.Equal(new[] { Konstanten.NetFilter, "Farbe" }, new[] { makro.makro_formular, makro.makro_formularcaption });
            var gelesen = service.LadeEinenFilter(parameter, "Farbe").Filterkriterien.Single();
            Assert.Equal(new object[] { "agru_farbe", "blau" }, new[] { gelesen.Tabellenfeld, gelesen.Wert });
            // An unknown macro name returns an object whose Filterkriterien is null.
            Assert.Null(service.LadeEinenFilter(parameter, "Groesse").Filterkriterien);
        }

        [Fact]
        public void FiltermakrosDerMaskenSpeichernHolenUndLoeschen()
        {
            var parameter = _Datenbank.Fuer(165);
            var artikel = new ArtikelFilterMakroImplementation();
            var uab = new UabFilterMakroImplementation();
            Assert.False(artikel.Speichere(parameter, new ArtikelFilterMakro { makro_bezeichnung = "Sommer", makro_controls = "<a/>", Status = ElementStatus.Neu }).HatFehler());
            Assert.False(uab.Speichere(parameter, new UabFilterMakro { makro_bezeichnung = "Sommer", makro_controls = "<u/>", Status = ElementStatus.Neu }).HatFehler());
            Assert.Equal("<a/>", artikel.Hole(parameter, "Sommer").makro_controls);
            // The form name keeps Artikel and UAB macros apart, so both may be named "Sommer".
            Assert.Equal("ArtikelFilterMakro", artikel.HoleAlle(parameter).Single().makro_formular);
            Assert.Null(artikel.Hole(parameter, "Winter"));
            Assert.Empty(new KerFilterMakroImplementation().HoleAlle(parameter));
            Assert.Empty(new MakroFilterImplementation().HoleAlle(parameter));
            // Deleting the Artikel macro leaves the UAB macro of the same name.
            Assert.False(artikel.Loesche(parameter, artikel.Hole(parameter, "Sommer")).HatFehler());
            Assert.Empty(artikel.HoleAlle(parameter));
            Assert.Equal("<u/>", uab.Hole(parameter, "Sommer").makro_controls);
        }

        [Fact]
        public void VerwendetenFilterErkennen()
        {
            var ermittler = new VerwendeterFilterErmittler();
            // Builds an equality criterion on the given field; only the field name varies between
            // cases.
            Func<string, Filterkriterium> k = feld => new Filterkriterium { Tabellenfeld = feld, Operator = Operator.Gleich, Wert = 1 };
            Assert.True(ermittler.WurdeNachMerkmaleOderBestellNrGefiltert(new List<Filterkriterium> { k("agru_farbe"), k("abes_menge") }));
            // Criteria nested in FilterListe are inspected as well.
            Assert.True(ermittler.WurdeNachMerkmaleOderBestellNrGefiltert(new List<Filterkriterium> { new Filterkriterium { FilterListe = new List<Filterkriterium> { k("aaus_bestnr"), k("aaus_lief") } } }));
            Assert.False(ermittler.WurdeNachMerkmaleOderBestellNrGefiltert(new List<Filterkriterium> { new Filterkriterium { FilterListe = new List<Filterkriterium> { k("aaus_bestnr"), k("agru_farbe") } } }));
            Assert.False(ermittler.WurdeNachMerkmaleOderBestellNrGefiltert(new List<Filterkriterium> { k("agru_farbe"), k("lief_iln") }));
            // A null field name and an empty list both give false.
            Assert.False(ermittler.WurdeNachMerkmaleOderBestellNrGefiltert(new List<Filterkriterium> { k("agru_farbe"), k(null) }));
            Assert.False(ermittler.WurdeNachMerkmaleOderBestellNrGefiltert(new List<Filterkriterium>()));
        }
    }
}
