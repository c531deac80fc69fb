using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GroesseSucheMitBestandMapper : GroesseSucheMapper, IGroesseSucheMitBestandMapper
    {
        /// <summary>
        /// Die Größen des Größengangs mit dem Bestand der Artikelfarbe in der abgebenden Filiale und ihrem Umsatz in der Umsatzfiliale (0, wo es keinen gibt).
        /// </summary>
        public ObservableCollection<GroesseSuche> HoleGroessenMitBestand(ServerParameter parameter, string agruGg, int keyAgru, int keyAaus, int keyFiliAbgebendeFili, int keyFiliUmsatzFili)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<GroesseSuche>(Filtertyp.Und, Operator.Gleich, x => x.grps_gg, agruGg),
                Mengenverknuepfung("bestand", nameof(GroesseSuche.Bestand), 0) + Mengenverknuepfung("umsatz", nameof(GroesseSuche.Umsatz), 3), 0,
                keyAgru, keyAaus, keyFiliAbgebendeFili, keyAgru, keyAaus, keyFiliUmsatzFili);
        }
    }
}
