/*
 * Builds a SQL Server SELECT that reads an evaluation's result table, aliased ZZZ, together with
 * the query parameters it uses. SetzeStatement checks and stores its inputs, resets the parameters
 * and then runs fixed steps. The process converter supplies value columns and the grouping
 * converter supplies grouping columns. The join builder supplies joins and extra join columns, and
 * the filter converter supplies the WHERE text and parameters. A final step concatenates SELECT,
 * FROM, JOIN, WHERE, GROUP BY and ORDER BY. Each step writes fields read by later ones, and
 * Planebenen is passed to the join builder during SetzeStatement, so it must be assigned
 * beforehand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Backend;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    /// <summary>
    /// Diese Klasse ermittelt das Select der Auswertung
    /// </summary>
    public class SqlSelectStatementErzeuger : ISqlSelectStatementErzeuger
    {
        /// <summary>
        /// Alias of the result table in the FROM clause; it is also inserted into the EXISTS
        /// subquery as the outer reference {1}.
        /// </summary>
        private const string _AliasNameAuswertung = "ZZZ";
        /// <summary>
        /// Format slots: {0} is the escaped result table name, {1} the outer alias. An outer row is
        /// kept only if a group (by data_key_agru, data_pos_ref) with the same keys and client has
        /// a negative sum of data_BLK_B_Menge. The text starts with " AND", so it is appended after
        /// an existing condition.
        /// </summary>
        private const string _GroesseBestandKleinerNullWhereErweiterung = " AND EXISTS (SELECT data_key_agru FROM [{0}] WITH (NOLOCK)\r\n\t\t\t " +
                                                                          "WHERE data_key_agru  = {1}.data_key_agru\r\n\t\t\t " +
                                                                          "AND data_key_aaus = {1}.data_key_aaus\r\n\t\t\t " +
                                                                          "AND data_mandant = {1}.data_mandant\r\n             " +
                                                                          // die Zeile muss so sein, damit die Query in der Datenbank die richtige GROUP BY erzeugt
                                                                          "GROUP BY data_key_agru, data_pos_ref\n\t\t\t " +
                                                                          "HAVING SUM(data_BLK_B_Menge) < 0)";


        private Dictionary<string, object> _StatementParameter;
        private ServerParameter _ServerParameter;
        private IList<IAuswertungsvorgang> _Auswertungsvorgaenge;
        private IList<Auswertungsgruppierungsebene> _Gruppierungsebenen;
        private IList<Filterkriterium> _Filterkriterien;
        /// <summary>
        /// Null or a negative value produces no TOP clause; zero produces "TOP 0".
        /// </summary>
        private int? _SelectTop;
        private string _Tabellenname;
        private string _OrderByStatement;
        private string _SqlStatement;
        private string _Joinstatements;
        private string _WhereStatement;
        private string _FeldlisteDerGruppierungsebenen;
        /// <summary>
        /// Extra columns reported by the join builder; they appear in both the SELECT list and
        /// GROUP BY.
        /// </summary>
        private string _HinzugefuegteJoinFelder;
        private string _FeldlisteDerVorgaenge;
        private string _Feldliste;
        

        /// <summary>
        /// Handed to the join builder each time SetzeStatement runs; changing it later does not
        /// affect an already built statement.
        /// </summary>
        public IList<Auswertungsgruppierungsebene> Planebenen { get; set; }

        /// <summary>
        /// All four collaborators keep state between their set-up call and the property reads, so
        /// the fixed step order in SetzeStatement keeps their values tied to the current statement.
        /// </summary>
        private readonly IAuswertungsvorgangWandler _AuswertungsvorgangWandler;
        private readonly IGruppierungsebeneWandler _GruppierungsebeneWandler;
        private readonly ISqlJoinErzeuger _SqlJoinErzeuger;
        private readonly IFilterWandler _FilterWandler;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public SqlSelectStatementErzeuger()
        {            
            _AuswertungsvorgangWandler = new AuswertungsvorgangWandler();
            _GruppierungsebeneWandler = new GruppierungsebeneWandler();
            _SqlJoinErzeuger = new SqlJoinErzeuger();
            _FilterWandler = new FilterWandler();
        }
        
        /// <summary>
        /// Konstruktor zum Übergeben der Wandlerklassen
        /// </summary>
        /// <param name="auswertungsvorgangWandler">der Auswertungsvorgangwandler</param>
        /// <param name="gruppierungsebeneWandler">der Gruppierungsebenewandler</param>
        /// <param name="sqlJoinErzeuger">der Joinerzeuger</param>
        /// <param name="filterWandler">der Filterwandler</param>
        public SqlSelectStatementErzeuger(IAuswertungsvorgangWandler auswertungsvorgangWandler, IGruppierungsebeneWandler gruppierungsebeneWandler, ISqlJoinErzeuger sqlJoinErzeuger, IFilterWandler filterWandler)
        {            
            _AuswertungsvorgangWandler = auswertungsvorgangWandler;
            _GruppierungsebeneWandler = gruppierungsebeneWandler;
            _SqlJoinErzeuger = sqlJoinErzeuger;
            _FilterWandler = filterWandler;
        }

        /// <summary>
        /// Setzt das Select-Statement
        /// </summary>
        /// <param name="serverParameter">Die Serverparameter</param>
        /// <param name="vorgangsListe">Die Liste der Auswertungsvorgänge</param>
        /// <param name="gruppierungsebenen">Die Gruppierungsebenen</param>
        /// <param name="filterkriterien">Die Filterkriterien</param>
        /// <param name="tabellenname">Der Tabellenname für die Daten</param>
        /// <param name="orderByStatement">Die Klausel für die Sortierung, wenn vorhanden</param>
        /// <param name="feldliste">Die Feldliste, die im Select ausgegeben werden soll</param>
        /// <param name="selectTop">Die Anzahl der Datenssaetze</param>
        public void SetzeStatement(ServerParameter serverParameter, IList<IAuswertungsvorgang> vorgangsListe, IList<Auswertungsgruppierungsebene> gruppierungsebenen, IList<Filterkriterium> filterkriterien, string tabellenname, string orderByStatement, string feldliste, int? selectTop)
        {
            _PruefeParameter(serverParameter, vorgangsListe, gruppierungsebenen, filterkriterien, tabellenname);
            _SpeichereParameter(serverParameter, vorgangsListe, gruppierungsebenen, filterkriterien, tabellenname, orderByStatement, feldliste, selectTop);
            // The parameter dictionary must exist before the WHERE step adds to it; a new one per
            // call keeps earlier parameters out.
            _StatementParameter = new Dictionary<string, object>();                                   
            _ErstelleDieFeldlisteDerVorgaenge();
            _ErstelleDieFeldlisteDerGruppierungsebenen();
            _ErstelleDieTeilstringsFuerDieJoinsDerGruppierungsebenen();
            _ErstelleDasWhereStatement();
            _SetzeDasSelectStatementZusammen();            
        }
        
        /// <summary>
        /// Liefert das Sql-Statement
        /// </summary>
        /// <returns>Das Select-Statement</returns>
        public string LiesStatement()
        {
            return _SqlStatement;
        }

        /// <summary>
        /// Liefert die Parameter, die im Statement enthalten sind
        /// </summary>
        /// <returns>Eine Liste der Query-Parameter für das Statement</returns>
        public Dictionary<string, object> LiesParameter()
        {
            return _StatementParameter;
        }
        
        private void _PruefeParameter(ServerParameter serverParameter, IList<IAuswertungsvorgang> vorgangsListe, IList<Auswertungsgruppierungsebene> gruppierungsebenen, IList<Filterkriterium> filterkriterien, string tabellenname)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }     
            if (vorgangsListe == null)
            {
                throw new ArgumentNullException("vorgangsListe");
            }     
            if (gruppierungsebenen == null)
            {
                throw new ArgumentNullException("gruppierungsebenen");
            }      
            if (filterkriterien == null)
            {
                throw new ArgumentNullException("filterkriterien");
            }     
            // Only null is rejected; an empty table name passes and yields "FROM [] ZZZ".
            if (tabellenname == null)
            {
                throw new ArgumentNullException("tabellenname");
            }     
        }

        private void _SpeichereParameter(ServerParameter serverParameter, IList<IAuswertungsvorgang> auswertungsvorgaenge, IList<Auswertungsgruppierungsebene> gruppierungsebenen, IList<Filterkriterium> filterkriterien, string tabellenname, string orderByStatement, string feldliste, int? selectTop)
        {
            _ServerParameter = serverParameter;
            _Auswertungsvorgaenge = auswertungsvorgaenge;
            _Gruppierungsebenen = gruppierungsebenen;
            _Filterkriterien = filterkriterien;
            _Tabellenname = tabellenname;
            _OrderByStatement = orderByStatement;
            _Feldliste = feldliste;
            _SelectTop = selectTop;
        }
        
        private void _ErstelleDieFeldlisteDerVorgaenge()
        {
            _AuswertungsvorgangWandler.SetzeFeldlisteDerVorgaenge(_Auswertungsvorgaenge);
            _FeldlisteDerVorgaenge = _AuswertungsvorgangWandler.FeldlisteFuerHolen;
        }

        private void _ErstelleDieFeldlisteDerGruppierungsebenen()
        {
            // Unlike the insert builder, all grouping levels are passed to the converter without
            // removing any.
            _GruppierungsebeneWandler.SetzeGruppierungsspalten(_Gruppierungsebenen);
            _FeldlisteDerGruppierungsebenen = _GruppierungsebeneWandler.GruppierungsSpaltenFuerErgebnis;
        }

        private void _ErstelleDieTeilstringsFuerDieJoinsDerGruppierungsebenen()
        {
            // Initialisiere runs before Planebenen is assigned and the join columns are requested,
            // so the join builder starts without leftovers from an earlier statement.
            _SqlJoinErzeuger.Initialisiere();
            _SqlJoinErzeuger.Planebenen = Planebenen;
            _SqlJoinErzeuger.JoineSpaltenFuer(_Gruppierungsebenen, _Feldliste);
            _HinzugefuegteJoinFelder = _SqlJoinErzeuger.LiesFeldliste();
            _Joinstatements = _SqlJoinErzeuger.LiesJoinStatement();
        }

        private void _SetzeDasSelectStatementZusammen()
        {            
            _SqlStatement = _ErmittleSelectZeileFuerStatement()
                            + _ErmittleFromZeileFuerStatement()
                            + _ErmittleJoinZeileFuerStatement()
                            + _ErmittleWhereZeileFuerStatement()
                            + _ErmittleGroupByZeileFuerStatement()
                            + _ErmittleOrderByZeileFuerStatement();
        }

        private string _ErmittleSelectZeileFuerStatement()
        {
            // Column order is grouping columns, then join columns, then process columns. Example:
            // "a, " with "j" and "x" gives "a, j, x". If all three are empty, a generic Exception
            // is thrown.
            var alleErgebnisspalten = _FuegeZweiFeldlistenZuEinerListeZusammen(_FuegeZweiFeldlistenZuEinerListeZusammen(_FeldlisteDerGruppierungsebenen, _HinzugefuegteJoinFelder), _FeldlisteDerVorgaenge);
            if (string.IsNullOrEmpty(alleErgebnisspalten))
            {
                throw new Exception("Es konnten keine Ergebnisspalten für das Holen der Daten ermittelt werden.");
            }
            // Example: a value of 50 gives "SELECT TOP 50 ", followed by the column list.
            var topParameter = _SelectTop.HasValue && _SelectTop >= 0 ? string.Format("TOP {0} ", _SelectTop) : string.Empty;
            return string.Format("SELECT {0}{1}\n", topParameter, alleErgebnisspalten);
        }

        private string _ErmittleFromZeileFuerStatement()
        {
            // Doubling "]" escapes it inside the bracket-quoted table name, e.g. "Erg]1" becomes
            // "[Erg]]1] ZZZ".
            return "  FROM [" + _Tabellenname.Replace("]", "]]") + "] " + _AliasNameAuswertung + "\n";
        }

        private string _ErmittleJoinZeileFuerStatement()
        {
            return (!string.IsNullOrEmpty(_Joinstatements) ? "  " + _Joinstatements : string.Empty);
        }

        private string _ErmittleWhereZeileFuerStatement()
        {
            // A WHERE line is emitted only when the converter, or the stock extension, produced
            // text.
            return (string.IsNullOrEmpty(_WhereStatement) ? (string.Empty) : (" WHERE " + _WhereStatement + "\n"));
        }

        private string _ErmittleGroupByZeileFuerStatement()
        {
            string returnwert;
            // GROUP BY uses the same grouping and join columns as the SELECT list, without the
            // process columns, and then has its " AS " parts stripped.
            var alleGruppierungsspalten = _FuegeZweiFeldlistenZuEinerListeZusammen(_FeldlisteDerGruppierungsebenen, _HinzugefuegteJoinFelder);
            if (string.IsNullOrEmpty(alleGruppierungsspalten))
            {
                returnwert = string.Empty;
            }
            else
            {
                returnwert = " GROUP BY " + alleGruppierungsspalten + "\n";
            }
            returnwert = _EntferneTypkonvertierungenIn(returnwert);
            return returnwert;
        }

        /// <summary>
        /// Repeatedly removes the text from " AS " up to the next comma, keeping the comma; when no
        /// comma follows, the string is cut at " AS " through KuerzeAuf. Only the uppercase,
        /// space-enclosed " AS " is matched.
        /// </summary>
        private string _EntferneTypkonvertierungenIn(string zeileGroupBy)
        {
            while (zeileGroupBy.Contains(" AS "))
            {
                var indexOfBegin = zeileGroupBy.IndexOf(" AS ");
                if (indexOfBegin > 0)
                {   
                    var indexOfEnd = zeileGroupBy.IndexOf(",", indexOfBegin);
                    if (indexOfEnd > 0 && indexOfEnd > indexOfBegin)
                    {
                        var vorderTeil = zeileGroupBy.KuerzeAuf(indexOfBegin);
                        var hinterTeil = zeileGroupBy.Substring(indexOfEnd);
                        zeileGroupBy = vorderTeil + hinterTeil;
                    }
                    else
                    {
                        zeileGroupBy = zeileGroupBy.KuerzeAuf(indexOfBegin);
                    }
                }
            }
            return zeileGroupBy;
        }

        private string _ErmittleOrderByZeileFuerStatement()
        {
            // The ORDER BY text is inserted as passed in, without changes.
            return (string.IsNullOrEmpty(_OrderByStatement) ? (string.Empty) : (" ORDER BY " + _OrderByStatement + "\n"));
        }

        /// <summary>
        /// Each list loses one trailing ", " before joining. Example: "a, b, " and "c" give "a, b,
        /// c". When the first list is empty, the second list is returned, even if it is null.
        /// </summary>
        private string _FuegeZweiFeldlistenZuEinerListeZusammen(string liste1, string liste2)
        {
            if (string.IsNullOrEmpty(liste1))
            {   
                return _EntferneDasLetzteKommaDerFeldliste(liste2);
            }
            if (string.IsNullOrEmpty(liste2))
            {
                return _EntferneDasLetzteKommaDerFeldliste(liste1);
            }
            return _EntferneDasLetzteKommaDerFeldliste(liste1) + ", " + _EntferneDasLetzteKommaDerFeldliste(liste2);
        }

        private static string _EntferneDasLetzteKommaDerFeldliste(string feldliste)
        {
            // Only the exact suffix ", " is removed; "a," or "a, , " loses at most those last two
            // characters.
            if (!string.IsNullOrEmpty(feldliste) && feldliste.Length > 1 && feldliste.EndsWith(", "))
            {
                return feldliste.Substring(0, feldliste.Length - 2);
            }
            return feldliste;
        }

        private void _ErstelleDasWhereStatement()
        {
            //Wenn Bestände kleiner Null ausgewertet werden, wird das Statement erweitert,
            //der FilterWandler kriegt dann nämlich nur die Parameter da keine weiteren Filter
            bool groesseBestandKleinerNullEnthalten = _PruefeGroesseBestandKleinerNull();
            if (groesseBestandKleinerNullEnthalten)
            {
                //Wir entfernen den Filter bestandKleinerNull
                _Filterkriterien = _Filterkriterien.Where(fk => fk.Tabellenfeld != "bestandKleinerNull").ToList();
            }
            _WandleDieFilterkriterienInEinWhereStatementMitParameterliste();
            _LiesDasWhereStatementAus();

            if (groesseBestandKleinerNullEnthalten)
            {
                // The extension is appended after the converter's WHERE text has been read, so the
                // converter never produces it and it adds no parameters.
                _WhereStatement = _ErweitereDasWhereStatement(_WhereStatement);
            }
            // Parameters are read last; the filter converter is their only source in this class.
            _LiesDieParameterAus();
        }

        private string _ErweitereDasWhereStatement(string whereStatment)
        {
            // The table name is escaped the same way as in the FROM clause, so the subquery reads
            // the same table as the outer query.
            string whereerweiterung = string.Format(_GroesseBestandKleinerNullWhereErweiterung, _Tabellenname.Replace("]", "]]"), _AliasNameAuswertung);
            return string.Format("{0} {1}", whereStatment, whereerweiterung);
        }

        private bool _PruefeGroesseBestandKleinerNull()
        {
            // Matches the marker field name exactly and case-sensitively, only among top-level
            // criteria.
            return _Filterkriterien.Any(fk => fk.Tabellenfeld == "bestandKleinerNull");
        }

        private void _WandleDieFilterkriterienInEinWhereStatementMitParameterliste()
        {
            _FilterWandler.Wandle(_Filterkriterien);  
        }

        private void _LiesDasWhereStatementAus()
        {
            _WhereStatement = _FilterWandler.WhereStatement;
        }

        private void _LiesDieParameterAus()
        {
            // The cast requires Parameterliste to be a Dictionary<string, object>; a null list is
            // ignored by the called method.
            _FuegeParameterAnParameterListeAn((Dictionary<string, object>)_FilterWandler.Parameterliste);
        }

        private void _FuegeParameterAnParameterListeAn(Dictionary<string, object> neueParameter)
        {
            if (neueParameter == null)
            {
                return;
            }
            // Keys already present are skipped, so a repeated key keeps its first value.
            foreach (var neuerWert in neueParameter.Where(neuerWert => !_StatementParameter.ContainsKey(neuerWert.Key)))
            {
                _StatementParameter.Add(neuerWert.Key, neuerWert.Value);
            }
        }            
    }
}
