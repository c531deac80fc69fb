using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using GlobaleDefinitionen;
using IPOS.Host;
using Xunit;

namespace Implementationen.Tests
{
    public class HostTests : IClassFixture<Datenbank>
    {
        private readonly Datenbank _Datenbank;

        public HostTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        private static T Client<T>(int port, string klasse)
        {
            return new ChannelFactory<T>(Program.Binding(), $"http://127.0.0.1:{port}/{klasse}").CreateChannel();
        }

        [Fact]
        public void ClientRuftRollenUndStartwerteUeberDenHost()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var hosts = Program.StarteDienste(port);
            try
            {
                Assert.Contains(hosts, x => x.BaseAddresses.Single().AbsolutePath == "/BenutzerRollenImplementation");
                var parameter = _Datenbank.Parameter;
                parameter.Editor = 501;
                var benutzer = new Benu { benu_userid = 501, benu_domainlogin = "FIRMA\\olga", Status = ElementStatus.Neu };
                Assert.False(Client<IBenuService>(port, "BenuImplementation").Speichere(parameter, benutzer).HatFehler());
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
                var schluessel = int.Parse(rollen.Speichere(parameter, rolle).EingefuegterSchluessel);

                var gelesen = rollen.HoleFuerRolle(parameter, schluessel);
                var inProzess = new BenutzerRollenImplementation().HoleFuerRolle(parameter, schluessel);
                Assert.Equal(inProzess.Rolle.bero_bez, gelesen.Rolle.bero_bez);
                Assert.Equal(inProzess.Formularberechtigungen.Single().fobe_formular, gelesen.Formularberechtigungen.Single().fobe_formular);
                Assert.Equal((short)501, gelesen.BenutzerInRolle.Single().benu_userid);

                var werte = Client<IStartUpService>(port, "StartUpImplementation").LadeStartUpWerte(parameter);
                var werteInProzess = new StartUpImplementation().LadeStartUpWerte(parameter);
                Func<StartUpWerte, string[]> meldungen = x => x.Menuepunkte.SelectMany(y => y.SubMenuepunkte.Any() ? y.SubMenuepunkte : new[] { y }.ToList()).Select(y => y.Text + ":" + y.Meldung).ToArray();
                Assert.Equal(meldungen(werteInProzess), meldungen(werte));
                Assert.Equal("VerControl", werte.EffektiveBerechtigungen.Formularberechtigungen.Single().fobe_formular);
            }
            finally
            {
                Program.StoppeDienste(hosts);
            }
        }
    }
}
