/*
 * Builds a SQL condition from a tree of filter criteria and collects each value as a named
 * parameter instead of writing it into the text. Wandle resets the state and walks the list
 * recursively through _Bedingung, which calls _Parameter for every value. WhereStatement and
 * Parameterliste are read after each call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Backend
{
    /// <summary>
    /// Wandelt Filterkriterien in eine Bedingung mit den Parametern @p&lt;n&gt; (ab der ersten Nummer): Kriterien nach dem
    /// ersten mit AND oder OR (<see cref="Filtertyp.Oder"/>) angehängt, eine Unterliste ohne Feld geklammert, eine an
    /// einem Feld mit AND; IN nimmt eine Liste oder einen Text mit Kommas, BETWEEN zwei Grenzen.
    /// </summary>
    public class FilterWandler : IFilterWandler
    {
        private readonly int _ErsterParameter;
        private Dictionary<string, object> _Parameterliste = new Dictionary<string, object>();

        public FilterWandler() : this(0)
        {
        }

        public FilterWandler(int ersterParameter)
        {
            _ErsterParameter = ersterParameter;
        }

        public string WhereStatement { get; private set; } = string.Empty;

        public IDictionary<string, object> Parameterliste
        {
            get { return _Parameterliste; }
        }

        public void Wandle(IList<Filterkriterium> filterkriterien)
        {
            // A new dictionary each call, so numbering restarts at the offset; a reference taken
            // earlier from Parameterliste keeps the old values.
            _Parameterliste = new Dictionary<string, object>();
            WhereStatement = filterkriterien == null ? string.Empty : _Bedingung(filterkriterien);
        }

        private string _Bedingung(IEnumerable<Filterkriterium> filterkriterien)
        {
            var sql = new StringBuilder();
            foreach (var kriterium in filterkriterien)
            {
                if (sql.Length > 0)
                {
                    // The connector comes from the criterion being appended, so the first
                    // criterion's Filtertyp has no effect.
                    sql.Append(kriterium.Filtertyp == Filtertyp.Oder || kriterium.Filtertyp == Filtertyp.OderInKlammer ? " OR " : " AND ");
                }
                // A criterion without a field but with a sublist only groups; the recursion shares
                // the parameter list, so the numbers continue.
                if (string.IsNullOrEmpty(kriterium.Tabellenfeld) && kriterium.FilterListe != null)
                {
                    sql.Append("(").Append(_Bedingung(kriterium.FilterListe)).Append(")");
                    continue;
                }
                sql.Append(kriterium.Tabellenfeld).Append(' ').Append(kriterium.Operator);
                if (kriterium.Operator == Operator.SelectIn)
                {
                    // A string is tested first because it is enumerable too: "'A', 'B'" becomes
                    // the two values A and B, giving (@p0, @p1).
                    var werte = kriterium.Wert is string text
                        ? text.Split(',').Select(x => (object)x.Trim().Trim('\''))
                        : ((IEnumerable)kriterium.Wert).Cast<object>();
                    sql.Append(" (").Append(string.Join(", ", werte.Select(_Parameter))).Append(")");
                }
                else if (kriterium.Operator == Operator.Between)
                {
                    // Only the first two elements are used, as lower and upper bound.
                    var grenzen = ((IEnumerable)kriterium.Wert).Cast<object>().ToList();
                    sql.Append(' ').Append(_Parameter(grenzen[0])).Append(" AND ").Append(_Parameter(grenzen[1]));
                }
                else if (kriterium.Operator != Operator.IstNull && kriterium.Operator != Operator.IstNichtNull)
                {
                    sql.Append(' ').Append(_Parameter(kriterium.Wert));
                }
                // A sublist on a criterion with a field narrows it: its condition is ANDed in
                // parentheses after the criterion's own.
                if (kriterium.FilterListe != null)
                {
                    sql.Append(" AND (").Append(_Bedingung(kriterium.FilterListe)).Append(")");
                }
            }
            return sql.ToString();
        }

        private string _Parameter(object wert)
        {
            // Names follow the count of values so far: with offset 5 and two values stored, the
            // next is @p7.
            var name = "@p" + (_ErsterParameter + _Parameterliste.Count).ToString(CultureInfo.InvariantCulture);
            _Parameterliste.Add(name, wert);
            return name;
        }
    }
}
