/*
 * Builds the search filter for supplier selection and passes it to the base class query,
 * HoleAlleFuerFilter. Rows whose lief_deldat IS NULL are always required. A non-empty search text
 * adds one more AND entry.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    public class StLiefAuswahlMapper : DatenMapperBasis<StLiefAuswahl>, IStLiefAuswahlMapper
    {
        /// <summary>
        /// Die nicht gelöschten Lieferanten, deren Nummer, Kurzbezeichnung oder Name dem Suchtext entspricht (* als Platzhalter).
        /// </summary>
        public IEnumerable<StLiefAuswahl> SucheLieferantenFuer(ServerParameter parameter, StLiefSuche stLiefSuche)
        {
            // Starts the list with only the deletion-date condition, so a null or empty search
            // still excludes rows that have a lief_deldat.
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.IstNull, "lief_deldat", null);
            // stLiefSuche may be null; the ?. check then skips the text filter entirely.
            if (!string.IsNullOrEmpty(stLiefSuche?.Suchtext))
            {
                // Only converts * and ? to % and _; no % is added here, so "Mü*" becomes "Mü%".
                var suchtext = stLiefSuche.Suchtext.ErsetzeSuchplatzhalter();
                // Nesting the three Oder conditions in one Und entry means any of the three fields
                // may match, while the deletion condition still applies.
                filter.Add(new Filterkriterium
                {
                    Filtertyp = Filtertyp.Und,
                    FilterListe = new[] { "lief_lief", "lief_kurz", "lief_bez" }
                        .Select(x => Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Like, x, suchtext)).ToList()
                });
            }
            return HoleAlleFuerFilter(parameter, filter);
        }
    }
}
