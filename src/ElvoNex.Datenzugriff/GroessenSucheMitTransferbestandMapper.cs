using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GroessenSucheMitTransferbestandMapper : GroesseSucheMapper, IGroessenSucheMitTransferbestandMapper
    {
        /// <summary>
        /// Die Größen des Größengangs des Artikels mit dem Bestand der Artikelfarbe in der Filiale, der umgelagert werden kann (0, wo es keinen gibt).
        /// </summary>
        public ObservableCollection<GroesseSuche> HoleGroessenMitTransferbestand(ServerParameter parameter, int keyAgru, int keyAaus, int keyFiliBestand)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Agru>(Filtertyp.Und, Operator.Gleich, x => x.agru_key_agru, keyAgru),
                " JOIN dbo.agru WITH (NOLOCK) ON agru_mandant = grps_mandant AND agru_gg = grps_gg" + Mengenverknuepfung("bestand", nameof(GroesseSuche.Bestand), 0), 0,
                keyAgru, keyAaus, keyFiliBestand);
        }
    }
}
