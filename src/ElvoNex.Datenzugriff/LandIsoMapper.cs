/*
 * Turns a two-letter ISO code into the land_land values of the rows whose land_iso equals it, read
 * through the base mapper's filter lookup.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Länder (land_land) des Mandanten, die den zweistelligen ISO-Code in land_iso tragen.
    /// </summary>
    public class LandIsoMapper : DatenMapperBasis<Land>, ILandIsoMapper
    {
        public IList<string> ErstelleWerteListeAus2StellenIso(ServerParameter parameter, string landIso)
        {
            // A null or empty code returns a new empty list without a query, so callers never
            // receive null.
            if (string.IsNullOrEmpty(landIso))
            {
                return new List<string>();
            }
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Land>(Filtertyp.Und, Operator.Gleich, x => x.land_iso, landIso))
                .Select(x => x.land_land).ToList();
        }
    }
}
