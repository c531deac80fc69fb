/*
 * Searches receipt positions by bon number. The overridden Abfrage joins each kabp row to its kabk
 * header on five key columns and to its fili row on two. HoleAlleFuerSuchText then turns a numeric
 * search text into three AND filters over that joined query. A search text that is not an integer
 * never reaches the database.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest Positionen der Kassenbons (dbo.kabp) mit ihrem Bonkopf (dbo.kabk) und der Filiale (dbo.fili).
    /// </summary>
    public class KabpSucheMapper : DatenMapperBasis<KabpSuche>, IKabpSucheMapper
    {
        protected override string Abfrage
        {
            get
            {
                // WITH (NOLOCK) on all three tables reads without shared locks, so results can
                // include uncommitted rows. Because of SELECT *, filters may name columns of any
                // of the joined tables.
                return "SELECT * FROM dbo.kabp WITH (NOLOCK)" +
                       " JOIN dbo.kabk WITH (NOLOCK) ON kabk_mandant = kabp_mandant AND kabk_key_fili = kabp_key_fili AND kabk_kasse = kabp_kasse" +
                       " AND kabk_key_kast = kabp_key_kast AND kabk_bonnr = kabp_bonnr" +
                       " JOIN dbo.fili WITH (NOLOCK) ON fili_mandant = kabp_mandant AND fili_key_fili = kabp_key_fili";
            }
        }

        public ObservableCollection<KabpSuche> HoleAlleFuerSuchText(ServerParameter parameter, string suchText)
        {
            // NumberStyles.Integer accepts surrounding whitespace and a leading sign, so " 42 "
            // and "-3" both parse. The invariant culture keeps parsing independent of the user's
            // locale.
            if (!int.TryParse(suchText, NumberStyles.Integer, CultureInfo.InvariantCulture, out var bon))
            {
                // Example: "12a" or an empty string returns an empty collection without any query.
                return new ObservableCollection<KabpSuche>();
            }
            // For "42", the query keeps only rows with kabk_bonart = 1, kabp_pos_ref < 255 and
            // kabp_bonnr = 42.
            return HoleAlleFuerFilter(parameter, new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "kabk_bonart", 1),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.KleinerAls, "kabp_pos_ref", 255),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "kabp_bonnr", bon)
            });
        }
    }
}
