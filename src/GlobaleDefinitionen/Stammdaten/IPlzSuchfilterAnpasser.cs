/*
 * Defines the contract for adding postcode-range criteria to a caller's filter list.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen.Stammdaten
{
    public interface IPlzSuchfilterAnpasser
    {
        void ErstelleFilter(List<Filterkriterium> filter, bool iposNl, string plzVon, string plzBis);
    }
}
