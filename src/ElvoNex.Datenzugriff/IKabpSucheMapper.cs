using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKabpSucheMapper : IDatenMapper<KabpSuche>
    {
        /// <summary>
        /// Die Artikelpositionen der Verkaufsbons, deren Bonnummer der Suchtext ist.
        /// </summary>
        ObservableCollection<KabpSuche> HoleAlleFuerSuchText(ServerParameter parameter, string suchText);
    }
}
