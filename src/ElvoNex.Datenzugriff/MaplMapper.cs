/*
 * Reads the marketplace rows of article variants through filter criteria, either all rows of one
 * article group and option or only active rows. The active lookup is the common path: it always
 * adds mapl_aktiv = true and nests any further criteria the caller gives.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Marktplätze der Artikelvarianten (dbo.mapl).
    /// </summary>
    public class MaplMapper : DatenMapperBasis<Mapl>, IMaplMapper
    {
        public IList<Mapl> HoleAlleMaplAktivUndNichtAktiv(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            // Both keys must match, and mapl_aktiv is not filtered, so active and inactive rows
            // come back.
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "mapl_key_agru", keyAgru);
            filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "mapl_key_aaus", keyAaus));
            return HoleAlleFuerFilter(serverParameter, filter);
        }

        /// <summary>
        /// Die aktiven Marktplätze der Artikel; Kontext und Spaltendefinition schränken sie nicht ein.
        /// </summary>
        public IList<Mapl> HoleAktiveMarktplaetzeFuerDieArtikel(ServerParameter parameter, string kontext, string spaltenDefinition, IList<int> keyAgruListe)
        {
            // Only keyAgruListe reaches the query, as a SelectIn on mapl_key_agru nested by
            // HoleAlleAktiveMaplsFuerFilter.
            return HoleAlleAktiveMaplsFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.SelectIn, "mapl_key_agru", keyAgruListe));
        }

        public IList<Mapl> HoleAlleAktiveMaplsFuerFilter(ServerParameter serverParameter, List<Filterkriterium> filterkriterium)
        {
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "mapl_aktiv", true);
            if (filterkriterium.HatElemente())
            {
                // The caller's list goes in as one criterion whose FilterListe holds it, joined
                // with Und to the active check; without elements only mapl_aktiv = true is
                // applied.
                filter.Add(new Filterkriterium { Filtertyp = Filtertyp.Und, FilterListe = filterkriterium });
            }
            return HoleAlleFuerFilter(serverParameter, filter);
        }
    }
}
