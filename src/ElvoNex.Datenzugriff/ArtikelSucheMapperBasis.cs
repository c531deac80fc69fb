using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest Treffer der Artikelsuche: je Farbe eines Artikels eine Zeile für jede Größe seines Größengangs
    /// (ohne Größengang eine Zeile mit leerer Größe und Position 0), mit den Spalten, nach denen gesucht wird.
    /// </summary>
    public abstract class ArtikelSucheMapperBasis<T> : DatenMapperBasis<T> where T : ArtikelSuche, new()
    {
        protected override string Abfrage
        {
            get
            {
                return "SELECT agru_mandant, agru_key_agru, aaus_key_aaus, RTRIM(agru_anr) AS agru_anr," +
                       " ISNULL(grps_groesse, '') AS grps_groesse, ISNULL(grps_pos_ref, 0) AS grps_pos_ref, agru_key_lief, agru_warengrp," +
                       " agru_lianr, agru_libez, agru_ident, agru_bemerkung, agru_selviro_anr, agru_hersteller_anr" +
                       " FROM dbo.agru WITH (NOLOCK)" +
                       " JOIN dbo.aaus WITH (NOLOCK) ON aaus_mandant = agru_mandant AND aaus_key_agru = agru_key_agru" +
                       " LEFT JOIN dbo.grps WITH (NOLOCK) ON grps_mandant = agru_mandant AND grps_gg = agru_gg";
            }
        }

        public ObservableCollection<T> HoleSuchergebnisViaBestellnummer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            return HoleSuchergebnisViaBestellnummerUndLieferant(parameter, suchText, null, maximaleAnzahlTreffer);
        }

        public ObservableCollection<T> HoleSuchergebnisViaBestellnummerUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer)
        {
            return Suche(parameter, "agru_lianr", suchText.PasseAnFuerBeginnendeSuche(), lieferant, maximaleAnzahlTreffer);
        }

        /// <summary>
        /// Die ersten Treffer, deren Spalte dem LIKE-Muster entspricht; ist ein Lieferant (sein Schlüssel als Text) angegeben, nur seine Artikel.
        /// </summary>
        protected ObservableCollection<T> Suche(ServerParameter parameter, string spalte, string muster, string lieferant, int maximaleAnzahlTreffer)
        {
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Like, spalte, muster);
            if (lieferant != null)
            {
                filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "agru_key_lief", int.Parse(lieferant, CultureInfo.InvariantCulture)));
            }
            return HoleAlleFuerFilter(parameter, filter, string.Empty, maximaleAnzahlTreffer);
        }
    }
}
