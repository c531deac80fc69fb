using System.Collections.ObjectModel;
using System.Globalization;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest Lieferanten (dbo.lief) für die Lieferantensuche.
    /// </summary>
    public class LiefSucheMapper : DatenMapperBasis<LiefSuche>, ILiefSucheMapper
    {
        /// <summary>
        /// Die ersten Lieferanten, deren Kurzname mit dem Suchtext beginnt oder deren Nummer er ist.
        /// </summary>
        public override ObservableCollection<LiefSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            var suche = Filterkriterium.FilterkriterienFuer<LiefSuche>(Filtertyp.Oder, Operator.Like, x => x.lief_kurz, suchText.PasseAnFuerBeginnendeSuche());
            if (decimal.TryParse(suchText, NumberStyles.Integer, CultureInfo.InvariantCulture, out var nummer))
            {
                suche.Add(Filterkriterium.FilterkriteriumFuer<LiefSuche>(Filtertyp.Oder, Operator.Gleich, x => x.lief_lief, nummer));
            }
            return HoleErsteFuerEinesDer(parameter, suche, maximaleAnzahlTreffer);
        }
    }
}
