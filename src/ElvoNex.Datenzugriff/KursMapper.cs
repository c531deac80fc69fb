/*
 * Reads exchange rates (Kurs rows) through the base mapper's filter lookup. It returns either
 * every rate of one currency or the rates of several currencies limited to one season.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KursMapper : DatenMapperBasis<Kurs>, IKursMapper
    {
        /// <summary>
        /// Die Kurse der Währung.
        /// </summary>
        public ObservableCollection<Kurs> HoleKursZuWaehrung(ServerParameter parameter, string hausWaehrung)
        {
            // Matches kurs_waer exactly and sets no season criterion, so rates of every season
            // come back.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Kurs>(Filtertyp.Und, Operator.Gleich, x => x.kurs_waer, hausWaehrung));
        }

        /// <summary>
        /// Die Kurse der Währungen in der Saison.
        /// </summary>
        public ObservableCollection<Kurs> HoleSaisonkurseZuWaehrungen(ServerParameter parameter, IList<string> waehrungen, int keySaison)
        {
            // Both criteria are joined with Und, so a rate must carry one of the listed currencies
            // and also have kurs_key_sais equal to keySaison.
            return HoleAlleFuerFilter(parameter, new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kurs>(Filtertyp.Und, Operator.SelectIn, x => x.kurs_waer, waehrungen),
                Filterkriterium.FilterkriteriumFuer<Kurs>(Filtertyp.Und, Operator.Gleich, x => x.kurs_key_sais, keySaison)
            });
        }
    }
}
