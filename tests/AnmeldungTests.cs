/*
 * Checks how a sign-in name becomes a full set of server parameters. Registriere first stores a
 * server registration under the login and then a user whose domain login is that same login.
 * ServerParameterErsteller.Erstelle combines both rows into the ServerParameter.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    public class AnmeldungTests : IClassFixture<Datenbank>
    {
        private readonly Datenbank _Datenbank;

        public AnmeldungTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        private void Registriere(string userId, string domainLogin, short benuUserId)
        {
            // The registration is stored in Settings.DefaultDb, while the user goes into the
            // fixture's database, whose name the registration carries.
            var registrierung = new ServerParameter { DbServer = Settings.DefaultDb, UserId = userId };
            var isvr = new Isvr { isvr_userid = userId, isvr_servername = "kundenserver", isvr_datenbankname = _Datenbank.Parameter.DbName, isvr_haendlerid = "H1", Status = ElementStatus.Neu };
            Assert.False(new IsvrImplementation().Speichere(registrierung, isvr).HatFehler());
            var benu = new Benu { benu_userid = benuUserId, benu_domainlogin = domainLogin, benu_sprache = "de", Status = ElementStatus.Neu };
            Assert.False(new BenuImplementation().Speichere(_Datenbank.Parameter, benu).HatFehler());
        }

        [Fact]
        public void AnmeldungZuServerparametern()
        {
            Registriere("hans", "FIRMA\\hans", 11);

            var parameter = new ServerParameterErsteller().Erstelle("FIRMA\\hans");

            Assert.Equal("kundenserver", parameter.DbServer);
            Assert.Equal(_Datenbank.Parameter.DbName, parameter.DbName);
            Assert.Equal("H1", parameter.Haendlerid);
            Assert.Equal(1, parameter.Mandant);
            // The Editor is the benu_userid given to Registriere; server name, database name and
            // dealer id come from the registration.
            Assert.Equal(11, parameter.Editor);
            Assert.Equal("FIRMA\\hans", parameter.UserId);
            Assert.Equal("de", parameter.Sprache);
            Assert.Equal("kundenserver", new IsvrImplementation(new IsvrMapper()).ErmittleServerNameFuer("FIRMA\\hans").isvr_servername);
        }

        [Fact]
        public void AnmeldungMitUpnUndUnbekannteAnmeldung()
        {
            Registriere("ida", "ida@firma.de", 12);

            // A UPN-style login is resolved the same way.
            Assert.Equal(12, new ServerParameterErsteller().Erstelle("ida@firma.de").Editor);
            // An unregistered login yields null rather than throwing.
            Assert.Null(new ServerParameterErsteller().Erstelle("FIRMA\\niemand"));
        }
    }
}
