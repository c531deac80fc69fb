/*
 * Reads Lfkn rows for one supplier with a single filter query.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class LfknMapper : DatenMapperBasis<Lfkn>, ILfknMapper
    {
        /// <summary>
        /// Die Zeilen des Lieferanten und die der Filiale 0.
        /// </summary>
        public IList<Lfkn> HoleFilialenFuerLieferant(ServerParameter parameter, int keyLief)
        {
            var filter = Filterkriterium.FilterkriterienFuer<Lfkn>(Filtertyp.Und, Operator.Gleich, x => x.lfkn_key_lief, keyLief);
            // This criterion is joined with Oder, so a row also qualifies by lfkn_key_fili 0
            // alone; with keyLief 7 the result holds the rows of supplier 7 plus every branch-0
            // row.
            filter.Add(Filterkriterium.FilterkriteriumFuer<Lfkn>(Filtertyp.Oder, Operator.Gleich, x => x.lfkn_key_fili, 0));
            return HoleAlleFuerFilter(parameter, filter);
        }
    }
}
