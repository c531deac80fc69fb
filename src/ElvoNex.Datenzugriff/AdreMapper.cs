/*
 * Address mapper that looks up addresses by key or filter and lists distinct postal code and place
 * pairs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AdreMapper : DatenMapperBasis<Adre>, IAdreMapper
    {
        /// <summary>
        /// Die kleinste Ansprechpartnerart der Adressen des Schlüssels (0, wenn er keine hat).
        /// </summary>
        public short ErmittleErsteAnsartFuer(ServerParameter parameter, int keyAdre)
        {
            var adressen = HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Adre>(Filtertyp.Und, Operator.Gleich, x => x.adre_key_adre, keyAdre));
            // DefaultIfEmpty turns an empty result into a single 0, so Min returns 0 instead of
            // throwing.
            return adressen.Select(x => x.adre_ansart).DefaultIfEmpty().Min();
        }

        public ObservableCollection<Adre> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien);
        }

        /// <summary>
        /// Jedes Paar aus Postleitzahl und Ort der Adressen einmal.
        /// </summary>
        public ObservableCollection<Adre> HoleAlleOrte(ServerParameter parameter)
        {
            // Every address is loaded, and Distinct then works in memory, comparing the anonymous
            // pairs by value.
            var orte = HoleAlle(parameter).Select(x => new { x.adre_plz, x.adre_ort }).Distinct();
            // The returned Adre objects carry only postal code and place; all other fields keep
            // their defaults.
            return new ObservableCollection<Adre>(orte.Select(x => new Adre { adre_plz = x.adre_plz, adre_ort = x.adre_ort }));
        }
    }
}
