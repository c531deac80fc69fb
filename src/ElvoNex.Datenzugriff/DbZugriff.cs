/*
 * Holds one database connection, which the first ErzeugeBefehl call opens. If the object was
 * created with mitTransaktion, a transaction begins right after the connection opens. Every
 * command it creates shares that connection and the current transaction. BestaetigeTransaktion or
 * VerwerfeTransaktion ends the transaction, and Dispose releases both the transaction and the
 * connection.
 */
using System;
using System.Configuration;
using System.Data.Common;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Öffnet beim ersten Befehl die Verbindung zu der Datenbank, die <see cref="ServerParameter.DbServer"/>
    /// und <see cref="ServerParameter.DbName"/> nennen, über den Provider der Einstellung "DbProvider".
    /// </summary>
    public class DbZugriff : IDbZugriff
    {
        private readonly bool _MitTransaktion;
        private DbConnection _Verbindung;
        private DbTransaction _Transaktion;

        public DbZugriff(bool mitTransaktion = false)
        {
            _MitTransaktion = mitTransaktion;
            IstAktiv = true;
        }

        /// <summary>
        /// The provider is resolved once per process from appSettings, falling back to
        /// System.Data.SqlClient.
        /// </summary>
        private static readonly Lazy<DbProviderFactory> _Fabrik = new Lazy<DbProviderFactory>(
            () => DbProviderFactories.GetFactory(ConfigurationManager.AppSettings["DbProvider"] ?? "System.Data.SqlClient"));

        public static DbProviderFactory Fabrik
        {
            get { return _Fabrik.Value; }
        }

        public bool IstAktiv { get; private set; }

        public DbCommand ErzeugeBefehl(ServerParameter parameter, string sql)
        {
            // Only the first call's parameter chooses the server and database, and later calls
            // reuse the open connection.
            if (_Verbindung == null)
            {
                _Verbindung = Fabrik.CreateConnection();
                _Verbindung.ConnectionString = ErstelleVerbindungszeichenfolge(parameter);
                _Verbindung.Open();
                _Transaktion = _MitTransaktion ? _Verbindung.BeginTransaction() : null;
            }
            var befehl = _Verbindung.CreateCommand();
            befehl.Transaction = _Transaktion;
            befehl.CommandText = sql;
            return befehl;
        }

        public void BestaetigeTransaktion()
        {
            // Once the transaction is cleared, later commands run outside any transaction, and a
            // second commit or rollback does nothing.
            _Transaktion?.Commit();
            _Transaktion = null;
        }

        public void VerwerfeTransaktion()
        {
            _Transaktion?.Rollback();
            _Transaktion = null;
        }

        public void Dispose()
        {
            IstAktiv = false;
            _Transaktion?.Dispose();
            _Verbindung?.Dispose();
        }

        public static string ErstelleVerbindungszeichenfolge(ServerParameter parameter)
        {
            var builder = new DbConnectionStringBuilder();
            builder["Data Source"] = parameter.DbServer;
            builder["Initial Catalog"] = parameter.DbName;
            // An example result is Data Source=srv;Initial Catalog=db;Integrated Security=SSPI,
            // which uses Windows authentication and stores no credentials in the string.
            builder["Integrated Security"] = "SSPI";
            return builder.ConnectionString;
        }
    }
}
