/*
 * Data mapper for Bril rows. It selects the entries up to a given date, or the entries for one
 * dealer id.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BrilMapper : DatenMapperBasis<Bril>, IBrilMapper
    {
        /// <summary>
        /// Die Einträge, die bis zum Datum gespeichert wurden.
        /// </summary>
        public IList<Bril> HoleAlleFuerBisDatum(ServerParameter parameter, DateTime datum)
        {
            // KleinerGleich makes the date bound inclusive, so entries dated exactly on datum are
            // returned.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Bril>(Filtertyp.Und, Operator.KleinerGleich, x => x.bril_datum, datum));
        }

        public IList<Bril> HoleFuerHaendlerId(ServerParameter parameter, string haendlerId)
        {
            // The dealer id is compared as text using Gleich.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Bril>(Filtertyp.Und, Operator.Gleich, x => x.bril_haendlerid, haendlerId));
        }
    }
}
