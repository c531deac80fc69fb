/*
 * Bril mapper with two lookups returning IList: one bounded by a DateTime, the other keyed by a
 * haendlerId string.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBrilMapper : IDatenMapper<Bril>
    {
        IList<Bril> HoleAlleFuerBisDatum(ServerParameter parameter, DateTime datum);

        IList<Bril> HoleFuerHaendlerId(ServerParameter parameter, string haendlerId);
    }
}
