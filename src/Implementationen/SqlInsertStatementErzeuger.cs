/*
 * Builds a SQL Server INSERT … SELECT batch that aggregates rows from dbo.bkor into a target table
 * for one IAuswertungsvorgang, and collects the query parameters the batch needs. SetzeStatement
 * checks and stores its inputs, resets the parameter dictionary and runs _SetzeDasInsertStatement.
 * That method first fills the grouping-column fields from the grouping converter and the WHERE
 * fragment from the filter converter. It then hands every clause to the process's
 * ErmittleSqlStatement for assembly and afterwards substitutes the table-name, month and year
 * placeholders. LiesStatement and LiesParameter return only what the last SetzeStatement call
 * produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Backend;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Diese Klasse ermittelt das Insert der Auswertung
    /// </summary>
    public class SqlInsertStatementErzeuger : ISqlInsertStatementErzeuger
    {        
        /// <summary>
        /// Created anew by each SetzeStatement call before any clause is built; every helper adds
        /// to it through _FuegeParameterAnParameterListeAn, where the first value stored for a key
        /// is kept.
        /// </summary>
        private Dictionary<string, object> _StatementParameter;
        private IAuswertungsvorgang _Auswertungsvorgang;
        private IList<Filterkriterium> _Filterkriterien;
        private IList<Auswertungsgruppierungsebene> _Gruppierungsebenen;
        private ServerParameter _ServerParameter;
        private string _Tabellenname;
        private string _WhereStatement;
        private string _SqlStatement;
        /// <summary>
        /// The three grouping strings are copied from the grouping converter after
        /// SetzeGruppierungsspalten; they feed the target column list, the SELECT list and the
        /// GROUP BY clause respectively.
        /// </summary>
        private string _GruppierungsSpaltenFuerErgebnis;
        private string _GruppierungsSpaltenFuerSelect;
        private string _GruppierungsSpaltenFuerGroupBy;

        /// <summary>
        /// Both converters keep state between their Setze/Wandle call and the property reads that
        /// follow, so the fixed call order in this class is what makes the read values belong to
        /// the current statement.
        /// </summary>
        private readonly IFilterWandler _FilterWandler;
        private readonly IGruppierungsebeneWandler _GruppierungsebeneWandler;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public SqlInsertStatementErzeuger()
        {            
            _FilterWandler = new FilterWandler();
            _GruppierungsebeneWandler = new GruppierungsebeneWandler();
        }        
        
        /// <summary>
        /// Konstruktor zum Übergeben der Wandlerklassen
        /// </summary>
        /// <param name="filterWandler">der Filterwandler</param>
        /// <param name="gruppierungsebeneWandler">der Gruppierungsebenewandler</param>
        public SqlInsertStatementErzeuger(IFilterWandler filterWandler, IGruppierungsebeneWandler gruppierungsebeneWandler)
        {            
            _FilterWandler = filterWandler;
            _GruppierungsebeneWandler = gruppierungsebeneWandler;
        }

        /// <summary>
        /// Setzt das Insert-Statement
        /// </summary>
        /// <param name="auswertungsvorgang">Die Objekt mit dem Auswertungsvorgang</param>
        /// <param name="filterkriterien">Die Filterkriterien</param>
        /// <param name="gruppierungsebenen">Die Gruppierungsebenen</param>
        /// <param name="serverParameter">Die Serverparameter</param>
        /// <param name="tabellenname">Die Tabelle, in das die Daten geschrieben werden</param>
        public void SetzeStatement(IAuswertungsvorgang auswertungsvorgang, IList<Filterkriterium> filterkriterien, IList<Auswertungsgruppierungsebene> gruppierungsebenen, ServerParameter serverParameter, string tabellenname)
        {
            // Validation runs before anything is stored, so a rejected call leaves the fields of
            // the previous statement untouched.
            _PruefeParameter(auswertungsvorgang, filterkriterien, gruppierungsebenen, serverParameter, tabellenname);
            _SpeichereParameter(auswertungsvorgang, filterkriterien, gruppierungsebenen, serverParameter, tabellenname);
            // The dictionary must exist before _SetzeDasInsertStatement runs, because the WHERE
            // steps add to it; replacing it also keeps parameters of a previous call out of this
            // statement.
            _StatementParameter = new Dictionary<string, object>();
            _SetzeDasInsertStatement();
        }
        
        /// <summary>
        /// Liefert das Sql-Statement
        /// </summary>
        /// <returns>Das Insert-Statement</returns>
        public string LiesStatement()
        {
            // Null until SetzeStatement has completed once.
            return _SqlStatement;
        }

        /// <summary>
        /// Liefert die Parameter, die im Statement enthalten sind
        /// </summary>
        /// <returns>Eine Liste der Query-Parameter für das Statement</returns>
        public Dictionary<string, object> LiesParameter()
        {
            // Returns the internal dictionary itself; a later SetzeStatement assigns a new
            // instance, so a dictionary obtained earlier keeps its old entries.
            return _StatementParameter;
        }
        
        /// <summary>
        /// Any empty list is accepted; only null references and a null or empty table name are
        /// rejected.
        /// </summary>
        private static void _PruefeParameter(IAuswertungsvorgang auswertungsvorgang, IList<Filterkriterium> filterkriterien, IList<Auswertungsgruppierungsebene> gruppierungsebenen, ServerParameter serverParameter, string tabellenname)
        {
            if (auswertungsvorgang == null)
            {
                throw new ArgumentNullException("auswertungsvorgang");
            }     
            if (filterkriterien == null)
            {
                throw new ArgumentNullException("filterkriterien");
            }     
            if (gruppierungsebenen == null)
            {
                throw new ArgumentNullException("gruppierungsebenen");
            }     
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }     
            // An empty table name is rejected with ArgumentNullException as well, not
            // ArgumentException.
            if (string.IsNullOrEmpty(tabellenname))
            {
                throw new ArgumentNullException("tabellenname");
            }     
        }

        private void _SpeichereParameter(IAuswertungsvorgang auswertungsvorgang, IList<Filterkriterium> filterkriterien, IList<Auswertungsgruppierungsebene> gruppierungsebenen, ServerParameter serverParameter, string tabellenname)
        {            
            _Auswertungsvorgang = auswertungsvorgang;
            _Filterkriterien = filterkriterien;
            _Gruppierungsebenen = gruppierungsebenen;
            _ServerParameter = serverParameter;
            _Tabellenname = tabellenname;
        }

        private void _SetzeGruppierungsspalten()
        {
            // The process removes the grouping levels that are not meant for display before the
            // converter derives any column strings.
            var setzBareGruppierungsebenen = _Auswertungsvorgang.EntferneGruppierungNichtFuerAnzeige(_Gruppierungsebenen);

            _GruppierungsebeneWandler.SetzeGruppierungsspalten(setzBareGruppierungsebenen);
            _GruppierungsSpaltenFuerErgebnis = _GruppierungsebeneWandler.GruppierungsSpaltenFuerErgebnis;
            _GruppierungsSpaltenFuerSelect = _GruppierungsebeneWandler.GruppierungsSpaltenFuerSelect;
            _GruppierungsSpaltenFuerGroupBy = _GruppierungsebeneWandler.GruppierungsSpaltenFuerGroupBy;
        }

        private void _ErstelleDasWhereStatement()
        {            
            _FuegeDenMandantenDenFilterkriterienHinzu();
            _WandleDieFilterkriterienInEinWhereStatementMitParameterliste();
            _LiesDasWhereStatementAus();
            _LiesDieParameterAus();
        }

        /// <summary>
        /// Adds a client filter "bkor_mandant = ServerParameter.Mandant" unless a criterion already
        /// targets a client column. Example: an empty criteria list ends with one criterion; a list
        /// holding a "data_mandant" criterion stays at its length.
        /// </summary>
        private void _FuegeDenMandantenDenFilterkriterienHinzu()
        {
            if (_Filterkriterien == null)
            {
                _Filterkriterien = new List<Filterkriterium>();
            }            
            var mandantenFilter = new Filterkriterium()
            {
                Filtertyp = Filtertyp.StringFilter,
                Operator = "=",
                Tabellenfeld = "bkor_mandant",
                Wert = _ServerParameter.Mandant
            };
            // ToList builds a new List, so the Add below never alters the caller's list and also
            // works when the caller passed a read-only IList such as an array.
            _Filterkriterien = _Filterkriterien.ToList();
                             
            if (! _IstDerMandantInDerListeDerFilterkriterienEnthalten())
            {
                _Filterkriterien.Add(mandantenFilter);
            }
        }

        private bool _IstDerMandantInDerListeDerFilterkriterienEnthalten()
        {
            // Compares Tabellenfeld exactly and case-sensitively, and checks only top-level
            // criteria, not criteria nested in a FilterListe.
            return _Filterkriterien.Any(filterkriterium => filterkriterium.Tabellenfeld == "data_mandant" || filterkriterium.Tabellenfeld == "bkor_mandant");
        }

        private void _WandleDieFilterkriterienInEinWhereStatementMitParameterliste()
        {
            // Wandle fills WhereStatement and Parameterliste on the converter; both must be read
            // only after this call.
            _FilterWandler.Wandle(_Filterkriterien);  
        }

        private void _LiesDasWhereStatementAus()
        {
            _WhereStatement = _FilterWandler.WhereStatement;
        }
        
        private void _LiesDieParameterAus()
        {
            // The cast requires Parameterliste to be a Dictionary<string, object>; the loop in the
            // called method has no null check, so a null list throws here.
            _FuegeParameterAnParameterListeAn((Dictionary<string, object>)_FilterWandler.Parameterliste);
        }       

        private string _ErmittleFuerInsertStatementDenInsertTeil()
        {
            // Doubling "]" escapes it inside a bracket-quoted SQL Server identifier, e.g. "Erg]1"
            // becomes "INSERT [Erg]]1] ".
            return "INSERT [" + _Tabellenname.Replace("]", "]]") + "] ";
        }

        private string _SetzeDateFirstFuerWochentag()
        {
            // Makes Monday day 1 for SQL Server weekday calculations in this batch, so weekday
            // values computed by the statement do not depend on the server's language setting.
            return "SET DATEFIRST 1 ";
        }

        /// <summary>
        /// Three cases: without grouping columns only the process list is used; with both, grouping
        /// "a, b" and process "x, y" give "(a, b, x, y) "; with an empty process list only the
        /// grouping columns appear.
        /// </summary>
        private string _ErmittleFuerInsertStatementDieZielSpaltenliste()
        {   
            string ergebnis;
            var feldlisteDesAuswertungsvorganges = _Auswertungsvorgang.ErmittleErgebnisspaltenliste();
            if (string.IsNullOrEmpty(_GruppierungsSpaltenFuerErgebnis))
            {
                ergebnis = "(" + feldlisteDesAuswertungsvorganges + ") ";
            }
            else if (!string.IsNullOrEmpty(feldlisteDesAuswertungsvorganges))
            {
                ergebnis = "(" + string.Join(", ", _GruppierungsSpaltenFuerErgebnis, feldlisteDesAuswertungsvorganges) + ") ";
            }
            else
            {
                ergebnis = "(" + _GruppierungsSpaltenFuerErgebnis + ") ";
            }
            return ergebnis;
        }

        private string _ErmittleFuerInsertStatementDieQuellSpaltenliste()
        {
            string returnwert;            
            var selectdesVorgang = _Auswertungsvorgang.ErmittleSelectFuerInsert();
            // The leading comma is added only when the process contributes columns, so grouping
            // "g1" with an empty process part gives "\nSELECT g1" instead of a trailing comma.
            string selectdesVorgangDiefuerGruppe = ((string.IsNullOrEmpty(selectdesVorgang)) ? string.Empty : ", " + selectdesVorgang);
            if (string.IsNullOrEmpty(_GruppierungsSpaltenFuerSelect))
            {
                returnwert = "\nSELECT " + selectdesVorgang;
            }
            else
            {
                returnwert = "\nSELECT " + _GruppierungsSpaltenFuerSelect + selectdesVorgangDiefuerGruppe;
            }
            returnwert = _PasseQuellSpaltenFuerMonatsfrequenzAn(returnwert);
            return returnwert;
        }

        /// <summary>
        /// For a monthly-frequency process every occurrence of the exact text "DATEPART(YEAR,
        /// bkor_budat)" is replaced, so a booking year of 2023 is selected as 2024. Any other
        /// spacing or casing of that expression is not matched.
        /// </summary>
        private string _PasseQuellSpaltenFuerMonatsfrequenzAn(string returnwert)
        {
            if (_Auswertungsvorgang.VorgangMonatsfrequenz)
            {
                returnwert = returnwert.Replace("DATEPART(YEAR, bkor_budat)","DATEPART(YEAR, bkor_budat) + 1");
            }
            return returnwert;
        }     

        private string _ErmittleFuerInsertStatementDieFromKlausel()
        {
            // The NOLOCK hint reads dbo.bkor without taking shared locks.
            string returnwert = "\n  FROM dbo.bkor WITH (NOLOCK) ";     
            returnwert += _ErmittleFuerInsertStatementDieJoins();
            return returnwert;
        }

        /// <summary>
        /// SetzeZeitraumFilter must run before LiesZeitraumParameter and LiesZeitraumStatement. The
        /// filter-converter parameters were added earlier, so they win over period parameters that
        /// use the same key. The process filter comes first and the other parts are joined to it
        /// with AND.
        /// </summary>
        private string _ErmittleFuerInsertStatementDieWhereKlausel()
        {
            _Auswertungsvorgang.SetzeZeitraumFilter();
            _FuegeParameterAnParameterListeAn((Dictionary<string, object>)_Auswertungsvorgang.LiesZeitraumParameter());
            var wherestatementVomVorgang = _Auswertungsvorgang.ErmittleFilter();
            var zeitraumstatement = _Auswertungsvorgang.LiesZeitraumStatement();
            var returnwert = "\n WHERE " + wherestatementVomVorgang;
            if (!string.IsNullOrEmpty(zeitraumstatement))
            {
                returnwert = returnwert + " AND " + zeitraumstatement;
            }            
            if (!string.IsNullOrEmpty(_WhereStatement))
            {
                returnwert = returnwert + " AND " + _WhereStatement;
            }            
            return returnwert;
        }

        private string _ErmittleFuerInsertStatementDieGroupByKlausel()
        {
            // When the grouping converter reports special-treatment columns, they replace the
            // normal GROUP BY columns entirely.
            string spaltenfuerGruppierung = string.IsNullOrEmpty(_GruppierungsebeneWandler.GruppierungsSpaltenFuerSonderbehandlung) ? _GruppierungsSpaltenFuerGroupBy : _GruppierungsebeneWandler.GruppierungsSpaltenFuerSonderbehandlung;
            return "\n GROUP BY " + spaltenfuerGruppierung + " ";
        }

        private void _FuegeParameterAnParameterListeAn(Dictionary<string,object> neueParameter)
        {
            foreach (var neuerWert in neueParameter)
            {
                if (!_StatementParameter.ContainsKey(neuerWert.Key))
                {
                    _StatementParameter.Add(neuerWert.Key, neuerWert.Value);
                }                
            }
        }

        private string _ErmittleFuerInsertStatementDieHavingKlausel()
        {
            // The HAVING text is used only when the process flags it; otherwise an empty clause is
            // passed on.
            if (_Auswertungsvorgang.HavingBeruecksichtigen)
            {
                return _Auswertungsvorgang.ErmittleHavingKlausel();
            }
            return string.Empty;
        }
        
        private void _SetzeDasInsertStatement()
        {
            // Grouping columns and the WHERE fragment must be set before the call below, because
            // its argument methods read those fields.
            _SetzeGruppierungsspalten();
            _ErstelleDasWhereStatement();

            // C# evaluates arguments left to right, so the period parameters are added while the
            // WHERE argument is built and are present before the placeholder step at the end.
            _SqlStatement = _Auswertungsvorgang.ErmittleSqlStatement(
                _SetzeDateFirstFuerWochentag(),
                _ErmittleFuerInsertStatementDenInsertTeil(),
                _ErmittleFuerInsertStatementDieZielSpaltenliste(),
                _ErmittleFuerInsertStatementDieQuellSpaltenliste(),
                _ErmittleFuerInsertStatementDieFromKlausel(),
                _ErmittleFuerInsertStatementDieWhereKlausel(),
                _ErmittleFuerInsertStatementDieGroupByKlausel(),
                _ErmittleFuerInsertStatementDieHavingKlausel(),
                _GruppierungsSpaltenFuerErgebnis
                );

            // Replaces every "<<%Tabellenname%>>" in the assembled text with the table name
            // exactly as it was passed in.
            _SqlStatement = _SqlStatement.Replace("<<%Tabellenname%>>", _Tabellenname);
            // Month and year placeholders are filled from the collected parameters, which by now
            // hold the filter and period values.
            _SqlStatement = _PasseInsertStatement(LiesParameter(), _SqlStatement);
        }

        /// <summary>
        /// The attr join is added as soon as one criterion, including nested ones, names a field
        /// containing "ATTR"; otherwise no join text is produced.
        /// </summary>
        private string _ErmittleFuerInsertStatementDieJoins()
        {
            bool tabelleAttrInDerSelectstatmentEnthalten = false;
            foreach (var filter in _Filterkriterien)
            {
                if (_PruefFilterTabellennamen("ATTR", filter))
                {
                    tabelleAttrInDerSelectstatmentEnthalten = true;
                    break;
                }
            }

            if (!tabelleAttrInDerSelectstatmentEnthalten)
            {
                return string.Empty;
            }

            return "\n  LEFT JOIN dbo.attr WITH (NOLOCK) ON attr_mandant = bkor_mandant AND attr_key_agru = bkor_key_agru ";
        }

        /// <summary>
        /// Prüft, ob im Filter-Statement in einem der Parameter der Tabellenname angegeben wurde
        /// </summary>
        /// <param name="tabelle">Der Tabellenname, der geprueft werden soll</param>
        /// <param name="filter">Das Filterkriterium, das geprueft werden soll</param>
        /// <returns>boolean, ob der Tabellenname enthalten ist in den Parametern des Filter-Statements</returns>
        private bool _PruefFilterTabellennamen(string tabelle, Filterkriterium filter)
        {
            // A criterion with a non-empty FilterListe is decided by its children alone; its own
            // Tabellenfeld is not checked. An empty FilterListe is treated like a leaf.
            if (filter.FilterListe != null && filter.FilterListe.Any())
            {
                foreach (var filterkriterium in filter.FilterListe)
                {
                    if (_PruefFilterTabellennamen(tabelle, filterkriterium))
                    {
                        return true;
                    }
                }
                return false;
            }

            // The check is case-insensitive through ToUpper, e.g. "attr_farbe" matches; a null
            // Tabellenfeld throws.
            return filter.Tabellenfeld.ToUpper().Contains(tabelle);
        }

        private string _PasseInsertStatement(Dictionary<string, object> parameterDictionary, string statement)
        {
            if (parameterDictionary == null)
            {
                return statement;
            }
            if (string.IsNullOrEmpty(statement))
            {
                return statement;
            }
            // A placeholder requires the key "@DatumBis0"; a missing key throws
            // KeyNotFoundException. The value is parsed with the current culture, and a value
            // whose month is 3 yields "3", without a leading zero.
            if (statement.Contains("<<Monat>>"))
            {
                statement = statement.Replace("<<Monat>>", DateTime.Parse(parameterDictionary["@DatumBis0"].ToString()).Month.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            if (statement.Contains("<<Jahr>>"))
            {
                statement = statement.Replace("<<Jahr>>", DateTime.Parse(parameterDictionary["@DatumBis0"].ToString()).Year.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return statement;
        }

    }
}
