using System;
using System.Data.Common;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Eine Verbindung zur Datenbank des Kunden, gegebenenfalls mit einer Transaktion.
    /// </summary>
    public interface IDbZugriff : IDisposable
    {
        /// <summary>
        /// <value>false</value>, sobald der Zugriff beendet ist.
        /// </summary>
        bool IstAktiv { get; }

        DbCommand ErzeugeBefehl(ServerParameter parameter, string sql);
    }
}
