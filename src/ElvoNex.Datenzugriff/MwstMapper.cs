/*
 * Reads VAT rates (dbo.mwst) in four ways: by country and key, by the client's own country and a
 * key type through joins, all rates of the client, or all rates of one country.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class MwstMapper : DatenMapperBasis<Mwst>, IMwstMapper
    {
        public Mwst HoleFuerLandUndKey(ServerParameter parameter, string land, short keyMwkz)
        {
            var filter = Filterkriterium.FilterkriterienFuer<Mwst>(Filtertyp.Und, Operator.Gleich, x => x.mwst_land, land);
            filter.Add(Filterkriterium.FilterkriteriumFuer<Mwst>(Filtertyp.Und, Operator.Gleich, x => x.mwst_key_mwkz, keyMwkz));
            // Only the first matching row is returned, and null when none matches.
            return HoleAlleFuerFilter(parameter, filter).FirstOrDefault();
        }

        /// <summary>
        /// Der Satz des Landes des Mandanten (mans_land) zum Kennzeichen des Typs.
        /// </summary>
        public Mwst HoleFuerMandantUndMwkzTyp(ServerParameter parameter, short mwkzTyp)
        {
            // The mans join keeps only rates whose country equals the client's mans_land, and the
            // mwkz join supplies mwkz_typ, which the filter needs but mwst lacks.
            const string verknuepfung = " JOIN dbo.mans WITH (NOLOCK) ON mans_mandant = mwst_mandant AND mans_land = mwst_land" +
                                        " JOIN dbo.mwkz WITH (NOLOCK) ON mwkz_mandant = mwst_mandant AND mwkz_key_mwkz = mwst_key_mwkz";
            // The join text is handed to the base query along with the filter; the first match or
            // null is returned.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "mwkz_typ", mwkzTyp), verknuepfung).FirstOrDefault();
        }

        public ObservableCollection<Mwst> HoleFuerMandant(ServerParameter parameter)
        {
            return HoleAlle(parameter);
        }

        public ObservableCollection<Mwst> HoleFuerLand(ServerParameter parameter, string land)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Mwst>(Filtertyp.Und, Operator.Gleich, x => x.mwst_land, land));
        }
    }
}
