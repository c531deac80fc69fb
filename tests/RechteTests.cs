/*
 * xUnit tests for user storage, role storage, effective permissions, system-permission checks and
 * startup values, all run against the shared Datenbank fixture. Each test creates its users
 * through NeuerBenutzer and its roles through NeueRolle, then checks what the services read back.
 * Tests that use _Datenbank.Fuer with their own number keep their rows apart. Benutzer and
 * RolleOhneBezeichnung both use the shared _Datenbank.Parameter, so their assertions filter or
 * compare counts instead of expecting an empty store.
 */
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    public class RechteTests : IClassFixture<Datenbank>
    {
        private readonly Datenbank _Datenbank;
        /// <summary>
        /// xUnit constructs the test class once per test, so each test gets its own instance of
        /// this service.
        /// </summary>
        private readonly BenutzerRollenImplementation _Rollen = new BenutzerRollenImplementation();

        public RechteTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        /// <summary>
        /// Saves a user whose name and domain login are both the given login. It asserts that the
        /// save has no error, so a failed save stops the test during setup. It returns the entity
        /// so later steps can change its Status or add it to roles.
        /// </summary>
        private Benu NeuerBenutzer(short userId, string login)
        {
            var benu = new Benu { benu_userid = userId, benu_name = login, benu_domainlogin = login, Status = ElementStatus.Neu };
            Assert.False(new BenuImplementation().Speichere(_Datenbank.Parameter, benu).HatFehler());
            return benu;
        }

        /// <summary>
        /// Builds a role with exactly one form permission, one system permission, the fixed
        /// evaluation "KER" and the fixed feature "Farbe". The given users become its members, and
        /// passing no users leaves the membership empty. Nothing is saved here.
        /// </summary>
        private BenutzerRolle NeueRolle(string bezeichnung, bool darfAlles, string formular, string system, params Benu[] benutzer)
        {
            return new BenutzerRolle
            {
                Rolle = new Bero { bero_bez = bezeichnung, bero_darf_alles = darfAlles, Status = ElementStatus.Hinzugefuegt },
                Formularberechtigungen = new ObservableCollection<Fobe> { new Fobe { fobe_formular = formular } },
                Systemberechtigungen = new ObservableCollection<Sybe> { new Sybe { sybe_key_berechtigung = system } },
                Auswertungberechtigungen = new ObservableCollection<Aube> { new Aube { aube_auswertung = "KER" } },
                MerkmalsbearbeitungBerechtigungen = new ObservableCollection<Mebe> { new Mebe { mebe_merkmal = "Farbe" } },
                BenutzerInRolle = new ObservableCollection<Benu>(benutzer)
            };
        }

        [Fact]
        public void Benutzer()
        {
            var service = new BenuImplementation();
            var parameter = _Datenbank.Parameter;
            NeuerBenutzer(101, "FIRMA\\anna");
            var bert = NeuerBenutzer(102, "FIRMA\\bert");

            // Saving a second user with id 101 must yield exactly one error carrying this text.
            Assert.Equal("Dieses Kennzeichen ist bereits vergeben.", service.Speichere(parameter, new Benu { benu_userid = 101, Status = ElementStatus.Neu }).Fehlermeldungen.Single().Fehlermeldung);
            // With 101 and 102 stored, the next id is expected as the string "103".
            Assert.Equal("103", service.HoleNeueUserId(parameter).EingefuegterSchluessel);
            Assert.True(service.IstBenutzerVorhanden(parameter, 102));

            // The entity from NeuerBenutzer is marked Geaendert before Loesche is called on it.
            bert.Status = ElementStatus.Geaendert;
            Assert.False(service.Loesche(parameter, bert).HatFehler());
            Assert.False(service.IstBenutzerVorhanden(parameter, 102));
            // The filter on ids above 100 limits the check to users created in this test, because
            // the Parameter database is shared.
            Assert.Equal(new short[] { 101 }, service.HoleAlle(parameter).Where(x => x.benu_userid > 100).Select(x => x.benu_userid));
        }

        [Fact]
        public void RollenUndRechte()
        {
            var parameter = _Datenbank.Fuer(2);
            var carla = NeuerBenutzer(201, "FIRMA\\carla");
            var dirk = NeuerBenutzer(202, "FIRMA\\dirk");
            var verkauf = NeueRolle("Verkauf", false, "VerControl", "Rabatt", carla, dirk);
            var einkauf = NeueRolle("Einkauf", false, "WeControl", "Rabatt", carla);

            Assert.False(_Rollen.Speichere(parameter, verkauf).HatFehler());
            Assert.False(_Rollen.Speichere(parameter, einkauf).HatFehler());

            // bero_key_bero is read from the role object after Speichere, so the test relies on
            // the save filling in the generated key.
            var gelesen = _Rollen.HoleFuerRolle(parameter, verkauf.Rolle.bero_key_bero);
            Assert.Equal("Verkauf", gelesen.Rolle.bero_bez);
            Assert.Equal("VerControl", gelesen.Formularberechtigungen.Single().fobe_formular);
            Assert.Equal("KER", gelesen.Auswertungberechtigungen.Single().aube_auswertung);
            Assert.Equal("Farbe", gelesen.MerkmalsbearbeitungBerechtigungen.Single().mebe_merkmal);
            // Members are sorted before the comparison because the read order is not part of the
            // check.
            Assert.Equal(new short[] { 201, 202 }, gelesen.BenutzerInRolle.Select(x => x.benu_userid).OrderBy(x => x));

            // User 201 belongs to both roles. The expected forms are the union VerControl plus
            // WeControl. "Rabatt" and "Farbe" are granted by both roles, yet each must appear only
            // once.
            var fuerCarla = _Rollen.HoleFuerBenutzer(parameter, 201);
            Assert.False(fuerCarla.DarfAlles);
            Assert.Equal(new[] { "VerControl", "WeControl" }, fuerCarla.Formularberechtigungen.Select(x => x.fobe_formular).OrderBy(x => x));
            Assert.Equal("Rabatt", fuerCarla.Systemberechtigungen.Single().sybe_key_berechtigung);
            Assert.Equal("Farbe", fuerCarla.MerkmalsbearbeitungBerechtigungen.Single().mebe_merkmal);
            // An unknown user id gives empty permission lists rather than null.
            Assert.Empty(_Rollen.HoleFuerBenutzer(parameter, 999).Formularberechtigungen);
            Assert.Equal(new[] { "Einkauf", "Verkauf" }, _Rollen.HoleAlleRollen(parameter).Select(x => x.bero_bez).OrderBy(x => x));

            Assert.False(_Rollen.Loesche(parameter, einkauf).HatFehler());
            // After Einkauf is deleted, user 201 keeps only the form from Verkauf.
            Assert.Equal(new[] { "VerControl" }, _Rollen.HoleFuerBenutzer(parameter, 201).Formularberechtigungen.Select(x => x.fobe_formular));
            var geloescht = _Rollen.HoleFuerRolle(parameter, einkauf.Rolle.bero_key_bero);
            // Reading a deleted role returns an object with a null Rolle and no members, not null.
            Assert.Null(geloescht.Rolle);
            Assert.Empty(geloescht.BenutzerInRolle);

            var admin = NeueRolle("Admin", true, "BenuControl", "Alles", NeuerBenutzer(203, "FIRMA\\emil"));
            Assert.False(_Rollen.Speichere(parameter, admin).HatFehler());
            // A role with bero_darf_alles set makes DarfAlles true for its member 203.
            Assert.True(_Rollen.HoleFuerBenutzer(parameter, 203).DarfAlles);

            // A role that lists the same user twice fails to save, and no "Doppelt" role may
            // remain afterwards.
            Assert.True(_Rollen.Speichere(parameter, NeueRolle("Doppelt", false, "VerControl", "Rabatt", carla, carla)).HatFehler());
            Assert.DoesNotContain("Doppelt", _Rollen.HoleAlleRollen(parameter).Select(x => x.bero_bez));
        }

        [Fact]
        public void RolleOhneBezeichnungWirdAbgelehnt()
        {
            var parameter = _Datenbank.Parameter;
            // A bezeichnung of a single space must be rejected like a missing one. The count is
            // taken before the save so the test works on the shared database.
            var rolle = NeueRolle(" ", false, "VerControl", "Rabatt");
            var anzahl = _Rollen.HoleAlleRollen(parameter).Count;

            Assert.Equal("Die Rolle braucht eine Bezeichnung.", _Rollen.Speichere(parameter, rolle).Fehlermeldungen.Single().Fehlermeldung);
            Assert.Equal(anzahl, _Rollen.HoleAlleRollen(parameter).Count);
        }

        [Fact]
        public void Systemberechtigung()
        {
            var parameter = _Datenbank.Fuer(3);
            // Editor is set to user 301, and HatSystemberechtigung is expected to answer for that
            // user: "Storno" is granted through the role, "Rabatt" is not.
            parameter.Editor = 301;
            Assert.False(_Rollen.Speichere(parameter, NeueRolle("Kasse", false, "VerControl", "Storno", NeuerBenutzer(301, "FIRMA\\fritz"))).HatFehler());

            Assert.True(new AuthorizationService().HatSystemberechtigung(parameter, "Storno"));
            Assert.False(new AuthorizationService().HatSystemberechtigung(parameter, "Rabatt"));
        }

        [Fact]
        public void StartUpWerte()
        {
            var parameter = _Datenbank.Fuer(4);
            parameter.Editor = 401;
            Assert.False(_Rollen.Speichere(parameter, NeueRolle("Lager", false, "WeControl", "Storno", NeuerBenutzer(401, "FIRMA\\gina"))).HatFehler());

            var werte = new StartUpImplementation().LadeStartUpWerte(parameter);

            // lize_module is expected to be 0. The Wareneingang entry under Einkauf is therefore
            // reported as unlicensed and not permitted, even though user 401 has the WeControl
            // form permission. Its parent Einkauf is not permitted either.
            Assert.Equal(0, werte.Lizenz.lize_module);
            Assert.Equal("WeControl", werte.EffektiveBerechtigungen.Formularberechtigungen.Single().fobe_formular);
            Assert.Equal(10, werte.Menuepunkte.Count);
            var einkauf = werte.Menuepunkte.Single(x => x.Text == "Einkauf");
            var wareneingang = einkauf.SubMenuepunkte.Single(x => x.FormularSchluessel == "WeControl");
            Assert.Equal("Wareneingang", wareneingang.Text);
            Assert.False(wareneingang.IstLizenziert);
            Assert.False(wareneingang.IstBenutzerBerechtigt);
            Assert.Equal("Dieser Menüpunkt ist nicht lizenziert.", wareneingang.Meldung);
            Assert.False(einkauf.IstBenutzerBerechtigt);
            // Both further constructors, one passing only null and one adding a DbSessionFactory,
            // must produce the same effective form permission.
            foreach (var service in new[] { new StartUpImplementation(null), new StartUpImplementation(null, new DbSessionFactory()) })
            {
                Assert.Equal("WeControl", service.LadeStartUpWerte(parameter).EffektiveBerechtigungen.Formularberechtigungen.Single().fobe_formular);
            }
        }
    }
}
