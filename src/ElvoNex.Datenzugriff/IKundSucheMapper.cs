using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKundSucheMapper : IDatenMapper<KundSuche>
    {
        /// <summary>
        /// Lässt die folgenden Suchen alle Kundenadressen lesen statt nur der Hauptadressen.
        /// </summary>
        void SucheKundenMitAllenAdressen();

        ObservableCollection<KundSuche> HoleKundenFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien, int maximaleAnzahlTreffer, bool hatAnsprechpartner);
    }
}
