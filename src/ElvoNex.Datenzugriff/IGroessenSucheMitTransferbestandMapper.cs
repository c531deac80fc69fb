/*
 * GroesseSuche mapper adding HoleGroessenMitTransferbestand, selected by keyAgru, keyAaus and a
 * single keyFiliBestand.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGroessenSucheMitTransferbestandMapper : IDatenMapper<GroesseSuche>
    {
        ObservableCollection<GroesseSuche> HoleGroessenMitTransferbestand(ServerParameter parameter, int keyAgru, int keyAaus, int keyFiliBestand);
    }
}
