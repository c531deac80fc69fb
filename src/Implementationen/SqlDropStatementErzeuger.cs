/*
 * Builds a statement that drops a user table in dbo only if sysobjects lists it; both readers
 * return the same text.
 */
using System;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class SqlDropStatementErzeuger : ISqlDropStatementErzeuger
    {
        private string _SqlStatement = string.Empty;
        private string _SqlDropStatement = string.Empty;

        public void SetzeStatement(string tabellenname)
        {
            if (string.IsNullOrEmpty(tabellenname))
                throw new ArgumentException("Es wurde kein Tabellenname angegeben.", "tabellenname");

            // The name is escaped twice: quotes are doubled for the string literal of the lookup
            // and ] is doubled for the bracketed identifier, so O'x]y gives 'O''x]y' and [O'x]]y].
            var tabellennameAlsText = tabellenname.Replace("'", "''");
            var tabellennameAlsBezeichner = tabellenname.Replace("]", "]]");

		    _SqlStatement = "IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = '" + tabellennameAlsText + "' AND type = 'U') BEGIN DROP TABLE dbo.[" + tabellennameAlsBezeichner + "] END";
		    _SqlDropStatement = "IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = '" + tabellennameAlsText + "' AND type = 'U') BEGIN DROP TABLE dbo.[" + tabellennameAlsBezeichner + "] END";
        }

        public string LiesStatement()
        {
            return _SqlStatement;
        }

        public string LiesDropStatement()
        {
            return _SqlDropStatement;
        }
    }
}
