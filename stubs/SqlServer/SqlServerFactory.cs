// Stand-in for Microsoft SQL Server: the ADO.NET provider factory. It hands the work on to SQLite
// (Mono.Data.Sqlite over Debian's libsqlite3); each database is one SQLite file in the data folder.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace SqlServer.StandIn
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlServerConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SqlServerCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new SqliteParameter();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new DbConnectionStringBuilder();
        }
    }
}
