// Stand-in for Microsoft SQL Server: a command. Its T-SQL is rewritten for SQLite (TSql.Umschreiben)
// and run on the SQLite connection and transaction.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace SqlServer.StandIn
{
    public sealed class SqlServerCommand : DbCommand
    {
        private readonly SqliteCommand _Sqlite = new SqliteCommand();
        private SqlServerConnection _Connection;
        private SqliteTransaction _Transaction;

        public override string CommandText { get; set; }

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

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqliteParameter();
        }

        public override int ExecuteNonQuery()
        {
            return Vorbereitet().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return Vorbereitet().ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Vorbereitet().ExecuteReader(behavior);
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
