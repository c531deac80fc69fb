// Stand-in for Microsoft SQL Server: a connection. "Initial Catalog" names the database (without it, the
// login's default database of the setting "SqlServerStandIn.Standarddatenbank"), which is the
// SQLite file <catalog>.sqlite in the folder of the setting "SqlServerStandIn.Datenordner"; a new file
// is created from the T-SQL script of the setting "SqlServerStandIn.Schema" (db/schema.sql), its text columns
// compared without regard to case, as under SQL Server's default collation.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer.StandIn
{
    public sealed class SqlServerConnection : DbConnection
    {
        private static readonly object _Sperre = new object();
        private string _ConnectionString;

        internal SqliteConnection Sqlite { get; private set; }

        public override string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }

        public override string Database
        {
            get
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = _ConnectionString };
                return builder.ContainsKey("Initial Catalog")
                    ? (string)builder["Initial Catalog"]
                    : ConfigurationManager.AppSettings["SqlServerStandIn.Standarddatenbank"] ?? "master";
            }
        }

        public override string DataSource
        {
            get { return Datei; }
        }

        public override string ServerVersion
        {
            // Reports SQLite's version, whereas SqlConnection gives the SQL Server version string.
            get { return "SQLite " + Sqlite?.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return Sqlite?.State ?? ConnectionState.Closed; }
        }

        private string Datei
        {
            get
            {
                var ordner = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings["SqlServerStandIn.Datenordner"] ?? ".");
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ordner, Database + ".sqlite");
            }
        }

        public override void Open()
        {
            var datei = Datei;
            lock (_Sperre)
            {
                var neu = !File.Exists(datei);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(datei)));
                Sqlite = new SqliteConnection("Data Source=" + datei + ";Version=3;DefaultTimeout=30");
                Sqlite.Open();
                FuehreAus("PRAGMA busy_timeout=30000;");
                if (neu)
                {
                    FuehreAus("PRAGMA journal_mode=WAL;");
                    var schema = ConfigurationManager.AppSettings["SqlServerStandIn.Schema"] ?? "schema.sql";
                    var skript = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, schema));
                    FuehreAus(TSql.Umschreiben(Regex.Replace(skript, @"\b(?:var)?char\s*\([^)]*\)", "$0 COLLATE NOCASE", RegexOptions.IgnoreCase)));
                }
            }
        }

        private void FuehreAus(string sql)
        {
            using (var befehl = new SqliteCommand(sql, Sqlite))
            {
                befehl.ExecuteNonQuery();
            }
        }

        public override void Close()
        {
            Sqlite?.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            // Always throws, whereas SqlConnection.ChangeDatabase switches the open connection to
            // the named database.
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The isolation level is ignored, whereas SqlConnection starts the transaction at the
            // requested level.
            return Sqlite.BeginTransaction();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Sqlite?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
