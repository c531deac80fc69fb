using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest Größen (dbo.grps); die Mapper der Größen mit Bestand hängen die Mengen des Artikelbestands (dbo.abes) an.
    /// </summary>
    public class GroesseSucheMapper : DatenMapperBasis<GroesseSuche>, IGroesseSucheMapper
    {
        protected override string Abfrage
        {
            get { return "SELECT * FROM dbo.grps WITH (NOLOCK)"; }
        }

        /// <summary>
        /// Die Größen der Größengänge, deren Name mit dem Suchtext beginnt.
        /// </summary>
        public override ObservableCollection<GroesseSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<GroesseSuche>(Filtertyp.Und, Operator.Like, x => x.grps_gg, suchText.PasseAnFuerBeginnendeSuche()),
                string.Empty, maximaleAnzahlTreffer);
        }

        /// <summary>
        /// Die Verknüpfung, die die Menge abes_&lt;menge&gt; des Artikels in der Farbe in der Filiale je Größe als Spalte &lt;als&gt; liest;
        /// Artikel, Farbe und Filiale sind die Werte @p&lt;erster&gt; bis @p&lt;erster + 2&gt;.
        /// </summary>
        protected static string Mengenverknuepfung(string menge, string als, int erster)
        {
            return $" LEFT JOIN (SELECT abes_mandant AS {als}_mandant, abes_pos_ref AS {als}_pos_ref, abes_{menge} AS {als} FROM dbo.abes WITH (NOLOCK)" +
                   $" WHERE abes_key_agru = @p{erster} AND abes_key_aaus = @p{erster + 1} AND abes_key_fili = @p{erster + 2}) AS {als}_abes" +
                   $" ON {als}_mandant = grps_mandant AND {als}_pos_ref = grps_pos_ref";
        }
    }
}
