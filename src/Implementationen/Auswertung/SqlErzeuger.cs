/*
 * Builds the SQL text for one evaluation run through a single object. A temporary table name is
 * built once and then passed to separate drop, create, insert and select builders. Their results
 * are read back through the matching Lies methods. Because _Tabellenname starts empty,
 * SetzeNamenFuerDieTemporaereTabelle has to run before any Setze call that needs the table name.
 * Each Lies method only forwards to its builder, so it returns whatever that builder last
 * produced.
 */
using System;
using System.Collections.Generic;
using Implementationen.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public class SqlErzeuger : ISqlErzeuger
    {
        private readonly IGuidErzeuger _GuidErzeuger;
        private readonly ISqlDropStatementErzeuger _SqlDropStatementErzeuger;
        private readonly ISqlCreateStatementErzeuger _SqlCreateStatementErzeuger;
        private readonly ISqlInsertStatementErzeuger _SqlInsertStatementErzeuger;
        private readonly ISqlSelectStatementErzeuger _SqlSelectStatementErzeuger;

        /// <summary>
        /// Only the select builder receives these levels, and only in SetzeSelectStatement just
        /// before it builds, so changing the property later does not affect a select statement
        /// already built.
        /// </summary>
        public IList<Auswertungsgruppierungsebene> Planebenen { get; set; }

        /// <summary>
        /// Stays empty until a name is set, so drop, create and insert statements built before that
        /// receive the empty string as table name.
        /// </summary>
        private string _Tabellenname = string.Empty;

        /// <summary>
        /// This constructor creates the concrete builders itself, while the second constructor
        /// takes all five from the caller and stores them without a null check.
        /// </summary>
        public SqlErzeuger()
        {
            _GuidErzeuger = new GuidErzeuger();
            _SqlDropStatementErzeuger = new SqlDropStatementErzeuger();
            _SqlCreateStatementErzeuger = new SqlCreateStatementErzeuger();
            _SqlInsertStatementErzeuger = new SqlInsertStatementErzeuger();
            _SqlSelectStatementErzeuger = new SqlSelectStatementErzeuger();
        }

        public SqlErzeuger(IGuidErzeuger guidErzeuger, ISqlDropStatementErzeuger sqlDropStatementErzeuger, ISqlCreateStatementErzeuger sqlCreateStatementErzeuger, ISqlInsertStatementErzeuger sqlInsertStatementErzeuger, ISqlSelectStatementErzeuger sqlSelectStatementErzeuger)
        {
            _GuidErzeuger = guidErzeuger;
            _SqlDropStatementErzeuger = sqlDropStatementErzeuger;
            _SqlCreateStatementErzeuger = sqlCreateStatementErzeuger;
            _SqlInsertStatementErzeuger = sqlInsertStatementErzeuger;
            _SqlSelectStatementErzeuger = sqlSelectStatementErzeuger;
        }

        public void SetzeNamenFuerDieTemporaereTabelle(string auswertungsname)
        {
            // An empty name is rejected the same way as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(auswertungsname))
            {
                throw new ArgumentNullException("auswertungsname");
            }

            // Prefix, evaluation name and a fresh value from the Guid builder are joined without
            // separators, so repeated calls with the same name give different table names, each
            // replacing the previous one.
            _Tabellenname = "ZZZ_" + auswertungsname + _GuidErzeuger.ErzeugeGuid();
        }

        public string LiesNamenDerTemporaerenTabelle()
        {
            return _Tabellenname;
        }

        public void SetzeDropStatement()
        {
            _SqlDropStatementErzeuger.SetzeStatement(_Tabellenname);
        }

        public string LiesDropStatement()
        {
            return _SqlDropStatementErzeuger.LiesStatement();
        }
        
        public string LiesLoeschStatement()
        {
            return _SqlDropStatementErzeuger.LiesDropStatement();
        }

        public void SetzeCreateStatement(IList<ElvoNex.Datenzugriff.IAuswertungsvorgang> auswertungsvorgaenge, IList<Auswertungsgruppierungsebene> gruppierungsebenen)
        {
            // The drop builder is refreshed with the current table name here as well, because
            // LiesCreateStatement puts its statement in front of the create statement.
            _SqlDropStatementErzeuger.SetzeStatement(_Tabellenname);
            _SqlCreateStatementErzeuger.SetzeStatement(auswertungsvorgaenge, gruppierungsebenen, _Tabellenname);
        }

        public string LiesCreateStatement()
        {
            // The result is the drop text, a newline, then the create text, so both arrive as one
            // string with the drop part first.
            return _SqlDropStatementErzeuger.LiesStatement() + "\n" + _SqlCreateStatementErzeuger.LiesStatement();
        }

        public void SetzeInsertStatement(ElvoNex.Datenzugriff.IAuswertungsvorgang auswertungsvorgang, IList<GlobaleDefinitionen.Filterkriterium> filterkriterien, IList<Auswertungsgruppierungsebene> gruppierungsebenen, GlobaleDefinitionen.ServerParameter serverParameter)
        {
            _SqlInsertStatementErzeuger.SetzeStatement(auswertungsvorgang, filterkriterien, gruppierungsebenen, serverParameter, _Tabellenname);
        }

        public string LiesInsertStatement()
        {
            return _SqlInsertStatementErzeuger.LiesStatement();
        }

        public Dictionary<string, object> LiesInsertStatementParameter()
        {
            return _SqlInsertStatementErzeuger.LiesParameter();
        }

        public void SetzeSelectStatement(GlobaleDefinitionen.ServerParameter serverParameter, IList<ElvoNex.Datenzugriff.IAuswertungsvorgang> vorgangsListe, IList<Auswertungsgruppierungsebene> gruppierungsebenen, IList<GlobaleDefinitionen.Filterkriterium> filterkriterien, string tabellenname, string orderByStatement, string feldliste, int? selectTop)
        {

            // Copies the current Planebenen to the select builder on every call, null included.
            _SqlSelectStatementErzeuger.Planebenen = Planebenen;
            _SqlSelectStatementErzeuger.SetzeStatement(serverParameter, vorgangsListe, gruppierungsebenen, filterkriterien, tabellenname, orderByStatement, feldliste, selectTop);
        }

        public string LiesSelectStatement()
        {
            return _SqlSelectStatementErzeuger.LiesStatement();
        }

        public Dictionary<string, object> LiesSelectStatementParameter()
        {
            return _SqlSelectStatementErzeuger.LiesParameter();
        }
    }
}
