/*
 * Benu mapper adding two more filter-driven reads, both returning observable collections, and
 * HoleLetzteUserId, which yields an int from server parameters alone.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBenuMapper : IDatenMapper<Benu>
    {
        ObservableCollection<Benu> HoleAlleInRolle(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        ObservableCollection<Benu> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        int HoleLetzteUserId(ServerParameter parameter);
    }
}
