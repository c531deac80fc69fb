// Stand-in for Microsoft SQL Server: one call of a stored procedure. The procedure gets the arguments
// of the call and runs its statements on the caller's SQLite connection and transaction.
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace SqlServer.StandIn
{
    public sealed class Prozeduraufruf
    {
        private readonly SqliteConnection _Verbindung;
        private readonly SqliteTransaction _Transaktion;

        internal Prozeduraufruf(SqliteConnection verbindung, SqliteTransaction transaktion, IList<object> werte)
        {
            _Verbindung = verbindung;
            _Transaktion = transaktion;
            Werte = werte;
        }

        /// <summary>
        /// The arguments in the order of the call.
        /// </summary>
        public IList<object> Werte { get; }

        /// <summary>
        /// The result set of a procedure that reports errors: one row with one text column per error text.
        /// </summary>
        public static DataTable Fehler(params string[] texte)
        {
            var fehler = new DataTable();
            fehler.Columns.Add("fehler", typeof(string));
            foreach (var text in texte)
            {
                fehler.Rows.Add(text);
            }
            return fehler;
        }

        /// <summary>
        /// Runs a statement (SQLite, parameters @p0, @p1, ... from <paramref name="werte"/>) and returns its rows.
        /// </summary>
        public DataTable Abfrage(string sql, params object[] werte)
        {
            var tabelle = new DataTable();
            using (var befehl = _Befehl(sql, werte))
            using (var reader = befehl.ExecuteReader())
            {
                tabelle.Load(reader);
            }
            return tabelle;
        }

        /// <summary>
        /// Runs a statement (SQLite, parameters @p0, @p1, ...) and returns the number of rows it changed.
        /// </summary>
        public int Ausfuehren(string sql, params object[] werte)
        {
            using (var befehl = _Befehl(sql, werte))
            {
                return befehl.ExecuteNonQuery();
            }
        }

        private SqliteCommand _Befehl(string sql, object[] werte)
        {
            var befehl = new SqliteCommand(sql, _Verbindung, _Transaktion);
            for (var i = 0; i < werte.Length; i++)
            {
                befehl.Parameters.Add(new SqliteParameter("@p" + i, werte[i]));
            }
            return befehl;
        }
    }
}
