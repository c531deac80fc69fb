using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    public class GrundlageTests : IClassFixture<Datenbank>
    {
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
            Assert.False(service.IstSpracheVorhanden(_Datenbank.Parameter, ""));
        }

        [Fact]
        public void Stammdatentabelle()
        {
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
            Assert.Empty(service.HoleAlle(_Datenbank.Fuer(2)));
        }

        [Fact]
        public void Handelsmarken()
        {
            var service = new TrmkImplementation();
            var parameter = _Datenbank.Parameter;

            var neu = service.HoleHandelsmarke(parameter, "Marke A", null);
            Assert.Equal("Marke A", neu.trmk_bez);
            Assert.False(string.IsNullOrEmpty(neu.trmk_trademark));
            Assert.Equal(neu.trmk_trademark, service.HoleHandelsmarke(parameter, "Marke A", null).trmk_trademark);
            Assert.Equal("Marke A", service.HoleHandelsmarke(parameter, "egal", neu.trmk_trademark).trmk_bez);
            Assert.Single(service.HoleAlle(parameter));

            var element = service.ErstelleNeuesElement(parameter);
            Assert.NotEqual(neu.trmk_trademark, element.trmk_trademark);
            Assert.Equal(ElementStatus.Neu, element.Status);

            Assert.Null(service.HoleHandelsmarke(parameter, "", null).trmk_trademark);
            Assert.Single(service.HoleAlle(parameter));
        }
    }
}
