/*
 * Exercises the services around sign-in against the class's shared Datenbank fixture. Each test
 * takes its parameters from Fuer with its own number and seeds rows either through a service's
 * save method or through raw SQL via Datenbank.Sql. It then checks what the service reads back
 * and, for some services, the text that Datenbank.Log returns. Assertions that use a second number
 * (55, 60, 62, 64) check that rows seeded under one number stay invisible under another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Rund um die Anmeldung: Log des Clients, Drucklogins, Versionen, Personal und Benutzer, Mandanten, Währungen, Kurse,
    /// Einstellungen des Servers und der Verzeichnisdienst. Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class AnmeldeumfeldTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// xUnit creates one fixture for the whole class, so every test here works in the same
        /// database, and rows left by one test are still there for the next.
        /// </summary>
        private readonly Datenbank _Datenbank;

        public AnmeldeumfeldTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        [Fact]
        public void Log_des_Clients()
        {
            var parameter = _Datenbank.Fuer(51);
            parameter.UserId = "kasse7";

            // The expected log text puts the level Error and the source IposClient before the
            // UserId and the message, so the UserId has to be set on the parameters before this
            // call.
            new IlogImplementation().SchreibeLogeintrag(parameter, "Bon 4711 hängt");

            Assert.Contains("Error [IposClient] kasse7: Bon 4711 hängt", Datenbank.Log());
        }

        [Fact]
        public void Drucklogins()
        {
            var parameter = _Datenbank.Fuer(52);
            var service = new UsvrImplementation();
            var server = new ServerParameter { DbServer = Settings.DefaultDb };
            // The login is saved through a ServerParameter for Settings.DefaultDb, not under
            // number 52, yet the reads below under number 52 find it.
            Assert.False(service.Speichere(server, new Usvr { usvr_login = "anna.druck", usvr_haendlerid = "H7", Status = ElementStatus.Neu }).HatFehler());
            var filter = Filterkriterium.FilterkriterienFuer<Usvr>(Filtertyp.Und, Operator.Gleich, x => x.usvr_login, "anna.druck");

            Assert.Equal("H7", service.HoleUserdaten(parameter, filter).Single().usvr_haendlerid);
            // HoleAlleFuerFilter returns the row with an empty login until option 5005 with value
            // '1' exists for number 52; after that insert, the same call returns dealer id H7.
            Assert.Equal(string.Empty, service.HoleAlleFuerFilter(parameter, filter).Single().usvr_login);
            Datenbank.Sql(parameter, "INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (52, 5005, '1')");
            Assert.Equal("H7", service.HoleAlleFuerFilter(parameter, filter).Single().usvr_haendlerid);

            var keiner = service.HoleUserdaten(parameter, Filterkriterium.FilterkriterienFuer<Usvr>(Filtertyp.Und, Operator.Gleich, x => x.usvr_login, "niemand"));
            // An unknown login still yields one row, not none, with an empty password, and the
            // service logs that the setup for user tester is faulty.
            Assert.Equal(string.Empty, keiner.Single().usvr_passwort);
            Assert.Contains("Einrichtung für User tester fehlerhaft.", Datenbank.Log());
            Assert.Throws<ArgumentNullException>(() => service.HoleUserdaten(null, filter));
            Assert.Throws<ArgumentNullException>(() => service.HoleAlleFuerFilter(parameter, null));
        }

        [Fact]
        public void Versionen()
        {
            var parameter = _Datenbank.Fuer(53);
            var service = new VersioniposImplementation();
            // Versions are inserted in neither date nor version order. Both the latest date and
            // the highest version point to 3.2 (and to 117), so the test does not tell which
            // column decides.
            Datenbank.Sql(parameter, "INSERT INTO dbo.versionipos VALUES ('3.1', '2026-03-01'), ('3.2', '2026-09-01'), ('3.0', '2025-12-01')");
            Datenbank.Sql(parameter, "INSERT INTO dbo.versiondbipos VALUES ('117', '2026-09-02'), ('116', '2026-03-02')");

            Assert.Equal("3.2", service.HoleAktuelleVersion(parameter).versionipos_version);
            Assert.Equal("117", service.HoleAktuelleDbIposVersion(parameter).versiondbipos_version);
            // Null parameters make HoleAktuelleVersion return an object with a null version
            // instead of throwing.
            Assert.Null(service.HoleAktuelleVersion(null).versionipos_version);
        }

        [Fact]
        public void Personal()
        {
            var parameter = _Datenbank.Fuer(54);
            var service = new PersImplementation();
            Assert.Equal(0m, service.ErmittleMaxPersonalnummer(parameter));
            var eva = new Pers { pers_key_pers = 1, pers_pers = 5, pers_bez = "Eva", Status = ElementStatus.Neu };
            var otto = new Pers { pers_key_pers = 2, pers_pers = 12, pers_bez = "Otto", pers_deldat = new DateTime(2026, 1, 2), Status = ElementStatus.Neu };
            Assert.False(service.SpeichereListe(parameter, new List<Pers> { eva, otto }).HatFehler());
            Func<string, int[]> suche = text => service.HoleSuchergebnisFuer(parameter, text, 10, default(GruppierungsebeneTyp)).Wert.Cast<Pers>().Select(x => x.pers_key_pers).ToArray();

            // The maximum 12 belongs to the record with a deletion date, so the maximum counts
            // deleted records. The existence check below is false for 12 and true for 5, so it
            // ignores them.
            Assert.Equal(12m, service.ErmittleMaxPersonalnummer(parameter));
            Assert.Equal(0m, service.ErmittleMaxPersonalnummer(_Datenbank.Fuer(55)));
            Assert.False(service.IstPersonalnummeVorhanden(parameter, 12));
            Assert.True(service.IstPersonalnummeVorhanden(parameter, 5));
            Assert.Equal("Otto", service.HoleMitBezeichnungFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "pers_pers", 12)).Single().pers_bez);
            // The digit text 2 finds only the second record, whose number 12 and key 2 both
            // contain a 2; the first record has number 5 and key 1.
            Assert.Equal(new[] { 2 }, suche("2"));
            // With the same suffix, the prefix Ev finds key 1 while Ot finds nothing, because the
            // only record starting with Ot has a deletion date. The empty text returns both
            // records.
            Assert.Equal(new[] { 1 }, suche("Ev*@@@1"));
            Assert.Empty(suche("Ot*@@@1"));
            Assert.Equal(new[] { 1, 2 }, suche("").OrderBy(x => x));
            service.Loesche(parameter, eva);
            // HoleAlle still returns the record that has a deletion date, so after Loesche the
            // first record no longer appears at all.
            Assert.Equal("Otto", service.HoleAlle(parameter).Single().pers_bez);
        }

        [Fact]
        public void Personalauswahl()
        {
            var parameter = _Datenbank.Fuer(56);
            Datenbank.Sql(parameter, "INSERT INTO dbo.pers (pers_mandant, pers_key_pers, pers_pers, pers_kurz, pers_deldat) VALUES" +
                                     " (56, 1, 5, 'EM', NULL), (56, 2, 8, 'OM', '2026-01-02'), (56, 3, 0, 'XX', NULL), (56, 4, 9, 'KK', NULL), (57, 5, 6, 'AM', NULL)");
            Datenbank.Sql(parameter, "INSERT INTO dbo.adre (adre_mandant, adre_key_adre, adre_typ, adre_ansart, adre_name1, adre_name2, adre_land, adre_ort) VALUES" +
                                     " (56, 1, 4, 1, 'Meier', NULL, 'DEU', 'Berlin'), (56, 2, 4, 1, 'Meier', NULL, 'DEU', 'Berlin'), (56, 3, 4, 1, 'Meier', NULL, 'DEU', 'Berlin')," +
                                     " (56, 4, 4, 1, 'Kurz', 'Meierhof', 'AUT', 'Wien'), (56, 4, 4, 2, 'Kurz', 'Lager', 'AUT', 'Linz'), (56, 1, 2, 1, 'Meier', NULL, 'DEU', 'Kiel')," +
                                     " (57, 5, 4, 1, 'Meier', NULL, 'DEU', 'Berlin')");
            var service = new StPersAuswahlImplementation();
            Func<StPersSuchParameter, decimal[]> suche = x => service.SuchePersonalFuer(parameter, x).Select(y => y.pers_pers).OrderBy(y => y).ToArray();

            // Without search parameters, the result leaves out number 8 (deletion date), number 0,
            // and number 6 (Mandant 57). Number 5 appears once even though it has a second address
            // of type 2.
            Assert.Equal(new[] { 5m, 9m }, suche(null));
            // Number 9 has Kurz as first name line and Meierhof as second, so the name pattern is
            // matched against both name lines.
            Assert.Equal(new[] { 5m, 9m }, suche(new StPersSuchParameter { Name = "Mei*" }));
            // Number 9 qualifies through its Wien address of type 1; its second address in Linz
            // does not stop the match.
            Assert.Equal(new[] { 9m }, suche(new StPersSuchParameter { PersPersVon = 6, Ort = "W*" }));
            Assert.Equal(new[] { 5m }, suche(new StPersSuchParameter { PersPersBis = 8, Land = "DEU", PersKurzBez = "E?" }));
            // The country is compared as a whole value, so DE matches no DEU address.
            Assert.Empty(suche(new StPersSuchParameter { Land = "DE" }));
        }

        [Fact]
        public void Benutzerauswahl()
        {
            var parameter = _Datenbank.Fuer(58);
            Datenbank.Sql(parameter, "INSERT INTO dbo.benu (benu_userid, benu_name, benu_login, benu_email, benu_sprache, benu_deldat) VALUES" +
                                     " (0, 'System', 'sys', NULL, 'de', NULL), (801, 'Anna', 'anna', 'anna@firma.de', 'de', NULL)," +
                                     " (802, 'Anton', 'anton', 'anton@firma.de', 'de', '2026-01-02'), (803, 'Bernd', 'bernd', 'bernd@firma.de', 'en', NULL)");
            var service = new StBenuAuswahlImplementation();
            Func<StBenuSuche, short[]> suche = x => service.SucheBenutzerFuer(parameter, x).Select(y => y.benu_userid).OrderBy(y => y).ToArray();

            // User 0 and the user with a deletion date (802) are left out when no search is given.
            Assert.Equal(new short[] { 801, 803 }, suche(null));
            Assert.Equal(new short[] { 801 }, suche(new StBenuSuche { Name = "An*" }));
            // Only 803 is at or above 802 once the deleted 802 is dropped.
            Assert.Equal(new short[] { 803 }, suche(new StBenuSuche { UserIdVon = 802, Email = "*@firma.de" }));
            // 803 is excluded by both the upper bound and its language en, leaving 801.
            Assert.Equal(new short[] { 801 }, suche(new StBenuSuche { UserIdBis = 802, Sprache = "de" }));
        }

        [Fact]
        public void Mandantenbezeichnung()
        {
            var parameter = _Datenbank.Fuer(59);
            var service = new MandImplementation();

            Assert.False(service.SpeichereMandantenbezeichnung(parameter, "Nord").HatFehler());
            Assert.False(service.SpeichereMandantenbezeichnung(parameter, "Nord 2").HatFehler());
            // The second save overwrites the first, so the Mandant still has exactly one row,
            // holding the last name.
            Assert.Equal("Nord 2", service.HoleAlle(parameter).Single().mand_kurz);
            // A null name for number 60 throws, and the log names the column mand.mand_kurz.
            Assert.ThrowsAny<Exception>(() => service.SpeichereMandantenbezeichnung(_Datenbank.Fuer(60), null));
            Assert.Contains("mand.mand_kurz", Datenbank.Log());
        }

        [Fact]
        public void Mandantendaten_und_Hauswaehrung()
        {
            var parameter = _Datenbank.Fuer(61);
            var service = new MansImplementation();
            service.Speichere(_Datenbank.Fuer(0), new Mans { mans_land = "DEU", Status = ElementStatus.Neu });
            service.Speichere(parameter, new Mans { mans_land = "AUT", mans_hauswaer = "EUR", Status = ElementStatus.Neu });

            // Mandant 61 stores AUT, but the defaults come back as DEU, the row saved under number
            // 0.
            Assert.Equal("DEU", service.HoleStandardwerteMitBezeichnung(parameter).mans_land);
            var gwv = new GwvMandantendaten { GwvBetrag = 50, GwvRabattProzent = 10, GwvRabattReduziertProzent = 5, GwvRedgru = "GW" };
            Assert.False(service.SpeichereGwvMandantenstammdaten(parameter, gwv).HatFehler());
            var mans = service.HoleAlle(parameter).Single();
            // The three amounts land in the matching Gwv columns of the Mandant's single row.
            Assert.Equal(new decimal?[] { 50, 10, 5 }, new[] { mans.mans_gwv_betrag, mans.mans_gwv_rabatt_prozent, mans.mans_gwv_rabatt_reduziert_prozent });
            Assert.Equal("GW", mans.mans_gwv_redgru);
            Assert.True(service.SpeichereGwvMandantenstammdaten(parameter, null).HatFehler());

            Assert.Equal("EUR", new ErmittlerHauswaehrung().ErmittleHauswaehrungFuer(parameter));
            // The row under number 0 has no home currency and number 62 has no row at all; both
            // yield an empty string rather than null.
            Assert.Equal(string.Empty, new ErmittlerHauswaehrung().ErmittleHauswaehrungFuer(_Datenbank.Fuer(0)));
            Assert.Equal(string.Empty, new ErmittlerHauswaehrung().ErmittleHauswaehrungFuer(_Datenbank.Fuer(62)));
            Assert.Throws<ArgumentNullException>(() => new ErmittlerHauswaehrung().ErmittleHauswaehrungFuer(null));
        }

        [Fact]
        public void Waehrungen_und_Kurse()
        {
            var parameter = _Datenbank.Fuer(63);
            var waehrungen = new WaerImplementation();
            Assert.False(waehrungen.Speichere(parameter, new Waer { waer_waer = "EUR", Status = ElementStatus.Neu }).HatFehler());
            // The lookup ignores case: the lowercase code finds the currency stored as EUR. An
            // empty code finds nothing.
            Assert.True(waehrungen.IstWaehrungVorhanden(parameter, "eur"));
            Assert.False(waehrungen.IstWaehrungVorhanden(parameter, "USD"));
            Assert.False(waehrungen.IstWaehrungVorhanden(parameter, string.Empty));

            Datenbank.Sql(parameter, "INSERT INTO dbo.kurs VALUES (63, 'USD', 0, 1.1), (63, 'USD', 3, 1.2), (63, 'CHF', 3, 0.95), (63, 'CHF', 4, 0.9), (64, 'USD', 3, 1.3)");
            var kurse = new KursImplementation();
            // The rate 1.3 of number 64 is left out; both USD rows of 63 come back whatever their
            // third column.
            Assert.Equal(new[] { 1.1m, 1.2m }, kurse.HoleKursZuWaehrung(parameter, "USD").Select(x => x.kurs_kurs).OrderBy(x => x));
            // Only rows whose third column equals 3 are returned: 1.2 for USD and 0.95 for CHF.
            // JPY has no rows and adds nothing.
            Assert.Equal(new[] { 0.95m, 1.2m }, kurse.HoleSaisonkurseZuWaehrungen(parameter, new List<string> { "USD", "CHF", "JPY" }, 3).Select(x => x.kurs_kurs).OrderBy(x => x));
            // Without the last argument, only the USD row whose third column is 0 (rate 1.1) is
            // returned.
            Assert.Equal(1.1m, kurse.HoleSaisonkurseZuWaehrungen(parameter, new List<string> { "USD" }).Single().kurs_kurs);
            Assert.Empty(kurse.HoleKursZuWaehrung(parameter, "JPY"));
        }

        [Fact]
        public void Einstellungen_des_Servers()
        {
            var parameter = _Datenbank.Fuer(65);
            Datenbank.Sql(parameter, "INSERT INTO dbo.iszu VALUES ('Druckserver', 'druck01')");

            Assert.Equal("druck01", new IszuImplementation().HoleAlle(parameter).Single().iszu_wert);
            Assert.Equal("127.0.0.1", parameter.DbServer);
        }

        [Fact]
        public void Verzeichnisdienst()
        {
            var service = new DirectoryService();

            // Both a login with a domain part and one without yield an empty full name, not null.
            Assert.Equal(string.Empty, service.HoleVollstaendigenBenutzerNamenFuer("FIRMA\\hans"));
            Assert.Equal(string.Empty, service.HoleVollstaendigenBenutzerNamenFuer("hans"));
            // The domain name reported here is the machine name.
            Assert.Equal(Environment.MachineName, service.HoleDomainName());
        }
    }
}
