using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt Statements auf dem übergebenen <see cref="IDbZugriff"/> aus, solange er aktiv ist,
    /// sonst auf einer eigenen Verbindung, die danach geschlossen wird.
    /// </summary>
    public class AbfragenAusfuehrer : IAbfragenAusfuehrer
    {
        private IDbZugriff _DbZugriff;

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
        }

        /// <summary>
        /// Ob die Statements auf dem übergebenen Zugriff laufen, weil er noch aktiv ist (in seiner Transaktion).
        /// </summary>
        public bool ArbeitetAufZugriff
        {
            get { return _DbZugriff != null && _DbZugriff.IstAktiv; }
        }

        public IDataParameter ErzeugeParameter(string name, object wert)
        {
            var parameter = DbZugriff.Fabrik.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = wert ?? DBNull.Value;
            return parameter;
        }

        public int FuehreStatementAus(ServerParameter serverParameter, string statement, IDataParameter[] parameter, CommandType commandType)
        {
            return Fuehre(serverParameter, statement, parameter, commandType, befehl => befehl.ExecuteNonQuery());
        }

        public object ErmittleWertAusStatement(ServerParameter serverParameter, string statement, IDataParameter[] parameter, CommandType commandType)
        {
            return Fuehre(serverParameter, statement, parameter, commandType, befehl => befehl.ExecuteScalar());
        }

        public IDataReader ErstelleReader(ServerParameter serverParameter, string statement, IDataParameter[] parameter, CommandType commandType)
        {
            return Fuehre(serverParameter, statement, parameter, commandType, befehl =>
            {
                var tabelle = new DataTable();
                using (var reader = befehl.ExecuteReader())
                {
                    tabelle.Load(reader);
                }
                return tabelle.CreateDataReader();
            });
        }

        public T Fuehre<T>(ServerParameter serverParameter, string statement, IEnumerable<IDataParameter> parameter, CommandType commandType, Func<DbCommand, T> aktion)
        {
            var eigenerZugriff = ArbeitetAufZugriff ? null : new DbZugriff();
            try
            {
                using (var befehl = (eigenerZugriff ?? _DbZugriff).ErzeugeBefehl(serverParameter, statement))
                {
                    befehl.CommandType = commandType;
                    foreach (var einzelnerParameter in parameter ?? new IDataParameter[0])
                    {
                        befehl.Parameters.Add(einzelnerParameter);
                    }
                    return aktion(befehl);
                }
            }
            finally
            {
                eigenerZugriff?.Dispose();
            }
        }
    }
}
