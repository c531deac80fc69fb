/*
 * GroesseSuche mapper adding HoleGroessenMitBestand, keyed by an agruGg string, keyAgru, keyAaus
 * and two branch keys. Note that keyAaus is an int here, while the Buchung interfaces use a byte.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGroesseSucheMitBestandMapper : IDatenMapper<GroesseSuche>
    {
        ObservableCollection<GroesseSuche> HoleGroessenMitBestand(ServerParameter parameter, string agruGg, int keyAgru, int keyAaus, int keyFiliAbgebendeFili, int keyFiliUmsatzFili);
    }
}
