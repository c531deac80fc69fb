// Stand-in for Microsoft SQL Server: a command. Its T-SQL is rewritten for SQLite (TSql.Umschreiben)
// and run on the SQLite connection and transaction; a stored procedure (EXEC dbo.<name> @a, @b or
// CommandType.StoredProcedure) runs the C# procedure of that name in Prozeduren on them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer.StandIn
{
    public sealed class SqlServerCommand : DbCommand
    {
        private readonly SqliteCommand _Sqlite = new SqliteCommand();
        private SqlServerConnection _Connection;
        private SqliteTransaction _Transaction;

        public override string CommandText { get; set; }

        /// <summary>
        /// The value is kept but never applied to the SQLite command, unlike SqlCommand, which
        /// stops a command after this many seconds.
        /// </summary>
        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return _Connection; }
            set { _Connection = (SqlServerConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return _Sqlite.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _Transaction; }
            set { _Transaction = (SqliteTransaction)value; }
        }

        public override void Cancel()
        {
            _Sqlite.Cancel();
        }

        /// <summary>
        /// This does nothing, whereas SqlCommand.Prepare has SQL Server prepare the statement
        /// before it runs.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqliteParameter();
        }

        public override int ExecuteNonQuery()
        {
            // A procedure always reports -1 here, whereas SQL Server reports the rows its
            // statements affect unless NOCOUNT is on.
            return IstProzedur(out _) ? -1 : Vorbereitet().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            if (IstProzedur(out var ergebnis))
            {
                return ergebnis != null && ergebnis.Rows.Count > 0 && ergebnis.Columns.Count > 0 ? ergebnis.Rows[0][0] : null;
            }
            return Vorbereitet().ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return IstProzedur(out var ergebnis) ? (DbDataReader)(ergebnis ?? new DataTable()).CreateDataReader() : Vorbereitet().ExecuteReader(behavior);
        }

        /// <summary>
        /// Runs the command as a stored procedure, if it is one, and gives its result set.
        /// </summary>
        private bool IstProzedur(out DataTable ergebnis)
        {
            ergebnis = null;
            string name;
            IList<object> werte;
            if (CommandType == CommandType.StoredProcedure)
            {
                name = CommandText;
                werte = _Sqlite.Parameters.Cast<SqliteParameter>().Select(x => x.Value).ToList();
            }
            else
            {
                var aufruf = Regex.Match(CommandText, @"^\s*EXEC(?:UTE)?\s+([\w.\[\]]+)\s*(.*?)[\s;]*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!aufruf.Success)
                {
                    return false;
                }
                name = aufruf.Groups[1].Value;
                werte = aufruf.Groups[2].Value.Length == 0 ? new List<object>() : aufruf.Groups[2].Value.Split(',').Select(Argument).ToList();
            }
            name = Regex.Replace(name, @"^\s*(\[?dbo\]?\.)?\[?|\]?\s*$", string.Empty, RegexOptions.IgnoreCase);
            if (!Prozeduren.Alle.TryGetValue(name, out var prozedur))
            {
                // SQL Server reports this as a SqlException, not an InvalidOperationException.
                throw new InvalidOperationException("Could not find stored procedure '" + name + "'.");
            }
            ergebnis = prozedur(new Prozeduraufruf(_Connection.Sqlite, _Transaction, werte));
            return true;
        }

        private object Argument(string text)
        {
            text = text.Substring(text.IndexOf('=') + 1).Trim();
            if (text.StartsWith("@"))
            {
                var name = text.TrimStart('@');
                return _Sqlite.Parameters.Cast<SqliteParameter>().Single(x => x.ParameterName.TrimStart('@').Equals(name, StringComparison.OrdinalIgnoreCase)).Value;
            }
            if (text.StartsWith("'") || text.StartsWith("N'"))
            {
                return text.Substring(text.IndexOf('\'') + 1).TrimEnd('\'').Replace("''", "'");
            }
            if (text.Equals("NULL", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return decimal.Parse(text, CultureInfo.InvariantCulture);
        }

        private SqliteCommand Vorbereitet()
        {
            _Sqlite.Connection = _Connection.Sqlite;
            _Sqlite.Transaction = _Transaction;
            _Sqlite.CommandText = TSql.Umschreiben(CommandText);
            return _Sqlite;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Sqlite.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
