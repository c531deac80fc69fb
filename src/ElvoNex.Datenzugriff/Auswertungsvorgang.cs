/*
 * Builds the SQL fragments that sum booking quantities into one column for each period. For
 * example, prefix vk with two periods gives the columns data_vkmenge0 and data_vkmenge1. Each
 * column is filled by SUM(CASE WHEN bkor_budat BETWEEN @DatumVon0 AND @DatumBis0 THEN bkor_menge
 * END) or its index-1 twin. Periods must be added with FuegeZeitraumHinzu before any fragment is
 * read and before SetzeZeitraumFilter is called. SetzeZeitraumFilter builds the date filter and
 * its parameters from the periods present at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Menge der Buchungen (bkor_menge) je Zeitraum i in der Spalte data_&lt;Präfix&gt;menge&lt;i&gt;; gelesen wird ihre Summe.
    /// Gefüllt wird aus den Buchungen mit einer Menge, die in einem der Zeiträume liegen, auf Wunsch nur für die
    /// Gruppen, deren Menge nicht 0 ergibt.
    /// </summary>
    public class Auswertungsvorgang : IAuswertungsvorgang
    {
        private readonly string _Praefix;
        /// <summary>
        /// Each period's position in this list is its index, and that index ties the column name to
        /// the parameter suffix.
        /// </summary>
        private readonly List<IZeitraum> _Zeitraeume = new List<IZeitraum>();
        private string _ZeitraumStatement = string.Empty;
        private Dictionary<string, object> _ZeitraumParameter = new Dictionary<string, object>();

        public Auswertungsvorgang(string praefix, bool havingBeruecksichtigen)
        {
            _Praefix = praefix;
            HavingBeruecksichtigen = havingBeruecksichtigen;
        }

        public bool VorgangMonatsfrequenz { get; set; }

        public bool HavingBeruecksichtigen { get; }

        private IEnumerable<string> _Spalten(string format)
        {
            // In the format, {0} is the column name and {1} the period index; with no periods,
            // every list built from this is an empty string.
            return _Zeitraeume.Select((zeitraum, i) => string.Format(format, "data_" + _Praefix + "menge" + i, i));
        }

        public string ErmittleCreateStatement()
        {
            return string.Join(", ", _Spalten("{0} INT NULL"));
        }

        public string ErmittleErgebnisspaltenliste()
        {
            return string.Join(", ", _Spalten("{0}"));
        }

        public string ErmittleSelectFuerInsert()
        {
            return string.Join(", ", _Spalten("SUM(CASE WHEN bkor_budat BETWEEN @DatumVon{1} AND @DatumBis{1} THEN bkor_menge END)"));
        }

        public string ErmittleSelectFuerHolenDerDaten()
        {
            return string.Join(", ", _Spalten("SUM({0}) AS {0}"));
        }

        public string ErmittleFilter()
        {
            return "bkor_menge <> 0";
        }

        public string ErmittleHavingKlausel()
        {
            // The string starts with a newline so that it can follow a GROUP BY clause directly.
            return "\n HAVING SUM(bkor_menge) <> 0";
        }

        public void SetzeZeitraumFilter()
        {
            // A new dictionary on each call keeps repeated calls from failing on duplicate
            // parameter names.
            _ZeitraumParameter = new Dictionary<string, object>();
            for (var i = 0; i < _Zeitraeume.Count; i++)
            {
                _ZeitraumParameter.Add("@DatumVon" + i, _Zeitraeume[i].Von);
                _ZeitraumParameter.Add("@DatumBis" + i, _Zeitraeume[i].Bis);
            }
            // With two periods this gives (bkor_budat BETWEEN @DatumVon0 AND @DatumBis0 OR
            // bkor_budat BETWEEN @DatumVon1 AND @DatumBis1), and the parentheses keep the OR from
            // mixing with surrounding AND conditions.
            _ZeitraumStatement = _Zeitraeume.Any() ? "(" + string.Join(" OR ", _Spalten("bkor_budat BETWEEN @DatumVon{1} AND @DatumBis{1}")) + ")" : string.Empty;
        }

        public string LiesZeitraumStatement()
        {
            return _ZeitraumStatement;
        }

        public IDictionary<string, object> LiesZeitraumParameter()
        {
            return _ZeitraumParameter;
        }

        public IList<Auswertungsgruppierungsebene> EntferneGruppierungNichtFuerAnzeige(IList<Auswertungsgruppierungsebene> gruppierungsebenen)
        {
            return gruppierungsebenen.Where(x => !x.NichtFuerAnzeige).ToList();
        }

        public IList<Filterkriterium> PasseFilterkriterienAn(IList<Filterkriterium> filterkriterien)
        {
            return filterkriterien;
        }

        public void FuegeZeitraumHinzu(IZeitraum zeitraum)
        {
            _Zeitraeume.Add(zeitraum);
        }

        public string ErmittleSqlStatement(string dateFirst, string insertTeil, string zielSpaltenliste, string quellSpaltenliste, string fromKlausel, string whereKlausel, string groupByKlausel, string havingKlausel, string gruppierungsSpaltenFuerErgebnis)
        {
            // The parts are joined without separators, so each one must bring its own spacing and
            // keywords.
            return dateFirst + insertTeil + zielSpaltenliste + quellSpaltenliste + fromKlausel + whereKlausel + groupByKlausel + havingKlausel;
        }
    }
}
