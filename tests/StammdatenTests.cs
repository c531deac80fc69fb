using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Saisons, Warengruppen, Länder, Mehrwertsteuer, Lieferantenfilialen und Treuepunkte. (Die Wasserschutzklassen prüft
    /// ArtikelTests.Kennzeichentabellen, Spediteure, Vertreter, Mehrwertsteuerkennzeichen und Liso ArtikelTests.Einfache_Tabellen.)
    /// Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class StammdatenTests : IClassFixture<Datenbank>
    {
        private readonly Datenbank _Datenbank;

        public StammdatenTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        [Fact]
        public void Saisons()
        {
            var parameter = _Datenbank.Fuer(31);
            Datenbank.Sql(parameter, "INSERT INTO dbo.sais (sais_mandant, sais_key_saison, sais_saison, sais_aktiv, sais_bez) VALUES " +
                                     "(31, 1, 8, 0, 'Standard'), (31, 2, 9, 0, 'Altware'), (31, 10, 1, 0, 'S10'), (31, 11, 2, 0, 'W11'), " +
                                     "(31, 12, 1, 1, 'S12'), (31, 13, 2, 0, 'W13'), (31, 14, 1, 0, 'S14'), (31, 16, 1, 0, 'S16')");
            var service = new SaisImplementation();
            Func<IEnumerable<Sais>, short[]> schluessel = x => x.Select(y => y.sais_key_saison).OrderBy(y => y).ToArray();

            Assert.Equal(12, service.ErmittleAktuelleSaison(parameter).sais_key_saison);
            Assert.Equal(11, service.ErmittleVorSaison(parameter).sais_key_saison);
            Assert.Equal(13, service.ErmittleNaechsteSaison(parameter).sais_key_saison);
            Assert.Null(service.ErmittleSaisonNachAngegebenerSaison(parameter, new Sais { sais_key_saison = 14 }));
            Assert.Equal(new short[] { 11, 12 }, schluessel(service.ErmittleAktuelleUndVorSaison(parameter)));
            Assert.Equal(new short[] { 11, 12, 13 }, schluessel(service.ErmittleAktuelleVorUndNachSaison(parameter)));
            Assert.Equal(new short[] { 10, 12, 14 }, schluessel(service.ErmittleAktuelleListeFuer(parameter, 1)));
            Assert.Equal(8, service.ErmittleSaisonsNachOptionen(parameter).Count);

            Assert.Equal(13, service.ErmittleSaisonBeiNeuanlage(parameter).sais_key_saison);
            new OptiImplementation().Speichere(parameter, new Opti { opti_option = 45, opti_wert = "1", Status = ElementStatus.Neu });
            Assert.Equal(12, service.ErmittleSaisonBeiNeuanlage(parameter).sais_key_saison);

            Assert.Equal("Standard und Altware sind nicht korrekt definiert.", Assert.Throws<ArgumentException>(() => service.ErmittleSaisonStandardware(parameter)).Message);
            new OptiImplementation().SpeichereListe(parameter, new List<Opti>
            {
                new Opti { opti_option = 135, opti_wert = "8", Status = ElementStatus.Neu },
                new Opti { opti_option = 134, opti_wert = "9", Status = ElementStatus.Neu }
            });
            Assert.Equal("Standard", service.ErmittleSaisonStandardware(parameter).sais_bez);
            Assert.Equal("Altware", service.ErmittleSaisonAltware(parameter).sais_bez);
            Assert.Equal(new[] { "Altware", "Standard" }, service.ErmittleSaisonsStandardUndAltware(parameter).Select(x => x.sais_bez));

            var ohneSaisons = _Datenbank.Fuer(32);
            Assert.Null(service.ErmittleAktuelleSaison(ohneSaisons));
            Assert.Null(service.ErmittleSaisonBeiNeuanlage(ohneSaisons));
            Assert.Empty(service.ErmittleAktuelleListeFuer(ohneSaisons, 1));
        }

        [Fact]
        public void Warengruppen()
        {
            var parameter = _Datenbank.Fuer(33);
            Assert.False(new WgruImplementation().SpeichereWarengruppeMitHierarchie(parameter, "123", "Herrenschuhe Business").HatFehler());
            Assert.False(new WgruImplementation().SpeichereWarengruppeMitHierarchie(parameter, "124", null).HatFehler());
            Assert.Equal(StaticsResourcen.Resourcen["Fehler_beim_Speichern_der_Warengruppe_mit_Hierarchie_Die_Warengruppe_darf_nicht_null_sein"],
                         new WgruImplementation().SpeichereWarengruppeMitHierarchie(parameter, null, "x").Fehlermeldungen.Single().Fehlermeldung);
            Assert.Equal(StaticsResourcen.Resourcen["Fehler_beim_Speichern_der_Warengruppe_mit_Hierarchie_Die_Warengruppe_muss_eine_Mindestlänge_von_3_haben"],
                         new WgruImplementation().SpeichereWarengruppeMitHierarchie(parameter, "45 ", "x").Fehlermeldungen.Single().Fehlermeldung);

            var gruppen = new WgruImplementation().HoleAlle(parameter).OrderBy(x => x.wgru_warengrp).Select(x => $"{x.wgru_warengrp}:{x.wgru_bez}:{x.wgru_kurz}");
            Assert.Equal(new[] { "1:Herrenschuhe Business:Herrenschuhe Bu", "12:Herrenschuhe Business:Herrenschuhe Bu", "123:Herrenschuhe Business:Herrenschuhe Bu", "124:124:124" }, gruppen);
            Assert.Equal("1", new WgruImplementation().HoleAlleEinstellig(parameter).Single().wgru_warengrp);
            Assert.Equal("12", new WgruImplementation().HoleAlleZweistellig(parameter).Single().wgru_warengrp);
            Assert.Equal(2, new WgruImplementation().HoleAlleDreistellig(parameter).Count);
            Assert.True(new WgruImplementation().WarengruppeExistiert(parameter, "12"));
            Assert.False(new WgruImplementation().WarengruppeExistiert(parameter, "13"));
            Assert.Empty(new WgruImplementation().HoleAlle(_Datenbank.Fuer(34)));
        }

        [Fact]
        public void Warengruppenhierarchie()
        {
            var parameter = _Datenbank.Fuer(35);
            var service = new WgruImplementation();
            service.SpeichereWarengruppeMitHierarchie(parameter, "123", "Schuhe");
            Assert.False(service.PruefeWarengruppenhierarchie(parameter).HatFehler());

            service.Speichere(parameter, new Wgru { wgru_warengrp = "456", Status = ElementStatus.Neu });
            Assert.Equal("Warengruppe 456: die übergeordnete Warengruppe 4 gibt es nicht.", service.PruefeWarengruppenhierarchie(parameter).Fehlermeldungen.Single().Fehlermeldung);
        }

        [Fact]
        public void Warengruppenexport()
        {
            var parameter = _Datenbank.Fuer(36);
            var service = new WgruImplementation();
            Assert.Equal(StaticsResourcen.Resourcen["VorgangFehlgeschlagen"], service.WarengruppenExportieren(parameter).Fehler.Fehlermeldungen.Single().Fehlermeldung);

            var transfer = Path.Combine(Path.GetTempPath(), "ipos-transfer-" + Guid.NewGuid().ToString("N"));
            new OptiImplementation().Speichere(parameter, new Opti { opti_option = 5002, opti_wert = transfer, Status = ElementStatus.Neu });
            service.SpeichereWarengruppeMitHierarchie(parameter, "123", "Schuhe; Stiefel");
            var ergebnis = service.WarengruppenExportieren(parameter);

            Assert.True(ergebnis.Erfolgreich);
            Assert.Equal(Path.Combine(transfer, "Warengruppen", "Warengruppen.csv"), ergebnis.Wert);
            var zeilen = File.ReadAllLines(ergebnis.Wert);
            Assert.Equal("wgru_mandant;wgru_warengrp;wgru_bez;wgru_kurz", zeilen[0]);
            Assert.Equal(new[] { "1", "12", "123" }.Select(x => $"36;{x};\"Schuhe; Stiefel\";\"Schuhe; Stiefel\""), zeilen.Skip(1).OrderBy(x => x));
            Directory.Delete(transfer, true);
        }

        [Fact]
        public void Laender()
        {
            var parameter = _Datenbank.Fuer(37);
            var service = new LandImplementation();
            Assert.Equal("Es konnten keine Mandanteninformationen ermittelt werden.", service.SpeichereListe(parameter, new List<Land> { _Land("DEU", "DE") }).Fehlermeldungen.Single().Fehlermeldung);

            new MansImplementation().Speichere(parameter, new Mans { mans_land = "DEU", mans_spr = "D", Status = ElementStatus.Neu });
            foreach (var land in new[] { _Land("CH", "CH"), _Land("D", "DE"), _Land("DEU", "DE"), _Land("SUI", "CH"), _Land("AUT", "AT") })
            {
                Assert.False(service.SpeichereListe(parameter, new List<Land> { land }).HatFehler());
            }
            Assert.Equal(new[] { "CH:1:0", "D:2:0", "DEU:3:1", "SUI:4:0", "AUT:5:0" }, service.HoleAlle(parameter).OrderBy(x => x.land_landnr).Select(x => $"{x.land_land}:{x.land_landnr}:{x.land_typ}"));

            Assert.True(service.IstLandVorhanden(parameter, "AUT"));
            Assert.False(service.IstLandVorhanden(parameter, "FRA"));
            Assert.False(service.IstLandVorhanden(parameter, string.Empty));
            Assert.Equal("AUT", service.ErmittelDbLandAusIsoLand(parameter, "AT").land_land);
            Assert.Equal("DEU", service.ErmittelDbLandAusIsoLand(parameter, "DE").land_land);
            Assert.Equal("CH", service.ErmittelDbLandAusIsoLand(parameter, "CH").land_land);
            var mandantenland = service.ErmittelDbLandAusIsoLand(parameter, "FR");
            Assert.Equal("DEU:D", mandantenland.land_land + ":" + mandantenland.land_spr);

            Datenbank.Sql(parameter, "INSERT INTO dbo.adre (adre_mandant, adre_land) VALUES (37, 'AUT'), (38, 'SUI')");
            Assert.Equal(StaticsResourcen.Resourcen["DiesesLandWirdVerwendetkannNichtGeloeschtWerden"], service.Loesche(parameter, _Land("AUT", "AT")).Fehlermeldungen.Single().Fehlermeldung);
            Assert.False(service.Loesche(parameter, _Land("SUI", "CH")).HatFehler());
            Assert.Equal(new[] { "AUT", "CH", "D", "DEU" }, service.HoleAlle(parameter).Select(x => x.land_land).OrderBy(x => x));
        }

        [Fact]
        public void Mehrwertsteuer()
        {
            var parameter = _Datenbank.Fuer(38);
            var service = new MwstImplementation();
            new MansImplementation().Speichere(parameter, new Mans { mans_land = "DEU", Status = ElementStatus.Neu });
            new MwkzImplementation().SpeichereListe(parameter, new List<Mwkz> { new Mwkz { mwkz_key_mwkz = 1, mwkz_typ = 1, Status = ElementStatus.Neu }, new Mwkz { mwkz_key_mwkz = 2, mwkz_typ = 2, Status = ElementStatus.Neu } });
            service.SpeichereListe(parameter, new[] { "DEU:1", "DEU:2", "AUT:1", "AUT:2" }.Select(x => new Mwst { mwst_land = x.Split(':')[0], mwst_key_mwkz = short.Parse(x.Split(':')[1]), Status = ElementStatus.Neu }).ToList());
            Func<Mwst, string> text = x => x == null ? null : x.mwst_land + ":" + x.mwst_key_mwkz;

            Assert.Equal("AUT:2", text(service.HoleFuerLandUndKey(parameter, "AUT", 2)));
            Assert.Null(service.HoleFuerLandUndKey(parameter, "FRA", 1));
            Assert.Equal("DEU:2", text(service.HoleFuerMandantUndMwkzTyp(parameter, 2)));
            Assert.Null(service.HoleFuerMandantUndMwkzTyp(parameter, 3));
            Assert.Equal(4, service.HoleFuerMandant(parameter).Count);
            Assert.Equal(new[] { "DEU:1", "DEU:2" }, service.HoleMwstFuerLand(parameter, "DEU").Select(text).OrderBy(x => x));
            Assert.Empty(service.HoleMwstFuerLand(parameter, "FRA"));
            Assert.Empty(service.HoleFuerMandant(_Datenbank.Fuer(39)));
        }

        [Fact]
        public void Filialen_der_Lieferanten()
        {
            var parameter = _Datenbank.Fuer(40);
            Datenbank.Sql(parameter, "INSERT INTO dbo.lfkn (lfkn_mandant, lfkn_key_lief, lfkn_key_fili) VALUES (40, 5, 1), (40, 5, 2), (40, 6, 0), (40, 6, 3), (41, 5, 4)");
            Assert.Equal(new[] { "5:1", "5:2", "6:0" }, new LfknImplementation().HoleFilialenFuerLieferant(parameter, 5).Select(x => x.lfkn_key_lief + ":" + x.lfkn_key_fili).OrderBy(x => x));

            var ohneTabelle = _Datenbank.Fuer(40);
            ohneTabelle.DbName += "_ohne_lfkn";
            Datenbank.Sql(ohneTabelle, "DROP TABLE dbo.lfkn");
            Assert.Null(new LfknImplementation().HoleFilialenFuerLieferant(ohneTabelle, 5));
            Assert.Contains("no such table: lfkn", File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("IPOS_TESTDATEN"), "IPOS.log")));
        }

        [Fact]
        public void Treuepunkte()
        {
            var parameter = _Datenbank.Fuer(42);
            var service = new LkorImplementation();
            Datenbank.Sql(parameter, "INSERT INTO dbo.lkor (lkor_mandant, lkor_key_kund, lkor_punkte, lkor_buchart, lkor_budat) VALUES (42, 100, 10, 1, '2026-01-05'), (42, 100, 5.5, 1, '2026-02-05'), (42, 200, 3, 1, '2026-02-05')");

            var stand = service.HoleTreuepunkteFuer(parameter, 100);
            Assert.Equal(new[] { 15.5m, 15.5m }, new[] { stand.lkor_punkte, stand.BestehendePunkte });
            Assert.False(service.ErstelleNeuenTreuepunkteFuer(parameter, 100, stand).HatFehler());
            stand.Status = ElementStatus.Geaendert;
            Assert.False(service.ErstelleNeuenTreuepunkteFuer(parameter, 100, stand).HatFehler());
            Assert.Equal(3, service.HoleAlle(parameter).Count);

            stand.lkor_punkte = 20;
            Assert.False(service.ErstelleNeuenTreuepunkteFuer(parameter, 100, stand).HatFehler());
            stand = service.HoleTreuepunkteFuer(parameter, 100);
            stand.lkor_punkte = 12;
            stand.Status = ElementStatus.Geaendert;
            Assert.False(service.ErstelleNeuenTreuepunkteFuer(parameter, 100, stand).HatFehler());
            var buchungen = service.HoleAlle(parameter).Where(x => x.lkor_budat.Date == DateTime.Today).OrderBy(x => x.lkor_buchart).Select(x => FormattableString.Invariant($"{x.lkor_key_kund}:{x.lkor_punkte}:{x.lkor_buchart}:{x.lkor_editor}"));
            Assert.Equal(new[] { "100:4.5:1:7", "100:-8:2:7" }, buchungen);
            Assert.Equal(12m, service.HoleTreuepunkteFuer(parameter, 100).BestehendePunkte);

            stand.lkor_punkte = -1;
            Assert.Equal(StaticsResourcen.Resourcen["DieTreuepunkteDuerfenNichtKleinerAls0Sein"], service.ErstelleNeuenTreuepunkteFuer(parameter, 100, stand).Fehlermeldungen.Single().Fehlermeldung);
            Assert.Equal(5, service.HoleAlle(parameter).Count);
            Assert.Equal(0m, service.HoleTreuepunkteFuer(parameter, 300).lkor_punkte);
        }

        private static Land _Land(string land, string iso)
        {
            return new Land { land_land = land, land_iso = iso, Status = ElementStatus.Neu };
        }
    }
}
