// Stand-in for Microsoft SQL Server: the stored procedures that correct the evaluation data (dbo.bkor) of an
// article colour after its article data changed. Arguments: Mandant, article (agru), colour (aaus)[, from date].
// Each returns one row with an error text when the article colour does not exist, and nothing on success.
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SqlServer.StandIn
{
    public static class Auswertungsdaten
    {
        /// <summary>
        /// The bkor columns that copy a column of the article (agru) or its colour (aaus).
        /// </summary>
        private static readonly Dictionary<string, string> _Artikeldaten = new Dictionary<string, string>
        {
            { "bkor_anr", "agru_anr" }, { "bkor_warengrp", "agru_warengrp" }, { "bkor_key_lief", "agru_key_lief" },
            { "bkor_trademark", "agru_trademark" }, { "bkor_risiko", "agru_risiko" }, { "bkor_erlebnis", "agru_erlebnis" },
            { "bkor_branche", "agru_branche" }, { "bkor_key_saison_agru", "agru_key_saison" }, { "bkor_farbe", "aaus_farbe" },
            { "bkor_form", "aaus_form" }, { "bkor_futter", "aaus_futter" }, { "bkor_matr", "aaus_matr" },
            { "bkor_sohle", "aaus_sohle" }, { "bkor_weite", "aaus_weite" }, { "bkor_absa", "aaus_absa" },
            { "bkor_lagerplatz", "aaus_lagerplatz" }
        };

        private const string _DieseArtikelfarbe = " WHERE bkor_mandant = @p0 AND bkor_key_agru = @p1 AND bkor_key_aaus = @p2";

        /// <summary>
        /// dbo.SWR_Preislagen_Aktualisieren @viMandant, @viKeyAgru, @viKeyAaus: the price band (prlp) with the
        /// lowest upper bound at or above the article colour's selling price, on all its evaluation rows.
        /// </summary>
        public static DataTable PreislagenAktualisieren(Prozeduraufruf aufruf)
        {
            var artikelfarbe = _Artikelfarbe(aufruf);
            if (artikelfarbe == null)
            {
                return _UnbekannteArtikelfarbe(aufruf);
            }
            aufruf.Ausfuehren("UPDATE bkor SET bkor_key_prlp = (SELECT prlp_key_prlp FROM prlp WHERE prlp_mandant = @p0 AND prlp_preis >= @p3 ORDER BY prlp_preis LIMIT 1)" + _DieseArtikelfarbe,
                aufruf.Werte[0], aufruf.Werte[1], aufruf.Werte[2], artikelfarbe["aaus_vkpreis"]);
            return null;
        }

        /// <summary>
        /// dbo.Update_Bkor_Auswertungsdaten @viMandant, @viKeyAgru, @viKeyAaus, @vdAbDatum: the article colour's
        /// current article data on its evaluation rows booked on or after the date.
        /// </summary>
        public static DataTable AuswertungsdatenAktualisieren(Prozeduraufruf aufruf)
        {
            var artikelfarbe = _Artikelfarbe(aufruf);
            if (artikelfarbe == null)
            {
                return _UnbekannteArtikelfarbe(aufruf);
            }
            var spalten = _Artikeldaten.Keys.ToList();
            aufruf.Ausfuehren("UPDATE bkor SET " + string.Join(", ", spalten.Select((x, i) => x + " = @p" + (i + 4))) + _DieseArtikelfarbe + " AND bkor_budat >= @p3",
                aufruf.Werte.Take(4).Concat(spalten.Select(x => artikelfarbe[_Artikeldaten[x]])).ToArray());
            return null;
        }

        private static DataRow _Artikelfarbe(Prozeduraufruf aufruf)
        {
            return aufruf.Abfrage("SELECT * FROM agru JOIN aaus ON aaus_mandant = agru_mandant AND aaus_key_agru = agru_key_agru WHERE agru_mandant = @p0 AND agru_key_agru = @p1 AND aaus_key_aaus = @p2",
                aufruf.Werte[0], aufruf.Werte[1], aufruf.Werte[2]).Rows.Cast<DataRow>().FirstOrDefault();
        }

        private static DataTable _UnbekannteArtikelfarbe(Prozeduraufruf aufruf)
        {
            return Prozeduraufruf.Fehler(string.Format("Die Artikelfarbe {0}/{1} gibt es nicht.", aufruf.Werte[1], aufruf.Werte[2]));
        }
    }
}
