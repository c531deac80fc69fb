/*
 * Data mapper for Benu rows. It adds a role-based user search, a filter search that passes
 * straight through, and a lookup of the highest stored user id.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BenuMapper : DatenMapperBasis<Benu>, IBenuMapper
    {
        /// <summary>
        /// Die Benutzer, deren Rollenzuordnung (dbo.robe) beim Mandanten den Filter erfüllt.
        /// </summary>
        public ObservableCollection<Benu> HoleAlleInRolle(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // The caller's criteria are nested as one Und group, so any Oder among them stays
            // inside that group. The mandant condition on dbo.robe is added beside it.
            var filter = new List<Filterkriterium>
            {
                new Filterkriterium { Filtertyp = Filtertyp.Und, FilterListe = new List<Filterkriterium>(filterkriterien) },
                Filterkriterium.FilterkriteriumFuer<Robe>(Filtertyp.Und, Operator.Gleich, x => x.robe_mandant, parameter.Mandant)
            };
            // The join uses only the user id, because the mandant restriction comes from the
            // filter above.
            return HoleAlleFuerFilter(parameter, filter, " JOIN dbo.robe WITH (NOLOCK) ON robe_userid = benu_userid");
        }

        public ObservableCollection<Benu> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien);
        }

        public int HoleLetzteUserId(ServerParameter parameter)
        {
            return (int)HoleHoechstenWert(parameter, "benu_userid");
        }
    }
}
