/*
 * Runs SQL on the IDbZugriff given to Initialisiere while it reports itself active, and otherwise
 * on a new DbZugriff that lives for one call only. Every execution method ends in Fuehre, which
 * builds the command, attaches the parameters and applies an action supplied by the caller:
 * ExecuteNonQuery, ExecuteScalar or a buffering read. The dictionary overloads first turn each key
 * and value into a provider parameter. Reader results are copied into a DataTable, so they stay
 * readable after a connection of its own has been disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt Statements auf dem übergebenen <see cref="IDbZugriff"/> aus, solange er aktiv ist,
    /// sonst auf einer eigenen Verbindung, die danach geschlossen wird.
    /// </summary>
    public class AbfragenAusfuehrer : IAbfragenAusfuehrer
    {
        /// <summary>
        /// Set only through Initialisiere; while it is null, every call opens a connection of its
        /// own.
        /// </summary>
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
            // The parameter comes from the static DbZugriff.Fabrik, whichever connection later
            // runs the statement.
            var parameter = DbZugriff.Fabrik.CreateParameter();
            parameter.ParameterName = name;
            // A null value is stored as DBNull.Value, so the statement receives SQL NULL.
            parameter.Value = wert ?? DBNull.Value;
            return parameter;
        }

        public int FuehreStatementAus(ServerParameter serverParameter, string statement, IDataParameter[] parameter, CommandType commandType)
        {
            return Fuehre(serverParameter, statement, parameter, commandType, befehl => befehl.ExecuteNonQuery());
        }

        public int FuehreStatementAus(ServerParameter serverParameter, string statement, Dictionary<string, object> parameter, CommandType commandType)
        {
            return FuehreStatementAus(serverParameter, statement, _ErzeugeParameter(parameter), commandType);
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
                    // Ohne die Schlüssel und NOT NULL der Quelltabellen, die ein äußerer Join nicht einhält.
                    for (var i = 0; i < reader.FieldCount; i++)
                    {
                        // A repeated name, for example two joined tables that both return an id
                        // column, is added with a null name, so DataTable generates a default
                        // column name instead of rejecting the duplicate.
                        tabelle.Columns.Add(tabelle.Columns.Contains(reader.GetName(i)) ? null : reader.GetName(i), reader.GetFieldType(i));
                    }
                    while (reader.Read())
                    {
                        var werte = new object[reader.FieldCount];
                        reader.GetValues(werte);
                        tabelle.Rows.Add(werte);
                    }
                }
                // The returned reader reads from the in-memory table, so it still works after
                // Fuehre has disposed the command and any connection of its own.
                return tabelle.CreateDataReader();
            });
        }

        public IDataReader ErstelleReader(ServerParameter serverParameter, string statement, Dictionary<string, object> parameter, CommandType commandType)
        {
            return ErstelleReader(serverParameter, statement, _ErzeugeParameter(parameter), commandType);
        }

        private IDataParameter[] _ErzeugeParameter(Dictionary<string, object> parameter)
        {
            // A null dictionary gives a null array, which Fuehre treats as no parameters.
            return parameter?.Select(x => ErzeugeParameter(x.Key, x.Value)).ToArray();
        }

        public T Fuehre<T>(ServerParameter serverParameter, string statement, IEnumerable<IDataParameter> parameter, CommandType commandType, Func<DbCommand, T> aktion)
        {
            // Decided once per call: when no access was injected or it is inactive, for example
            // outside its transaction, a new DbZugriff is created for this statement alone.
            var eigenerZugriff = ArbeitetAufZugriff ? null : new DbZugriff();
            try
            {
                using (var befehl = (eigenerZugriff ?? _DbZugriff).ErzeugeBefehl(serverParameter, statement))
                {
                    befehl.CommandType = commandType;
                    // Null parameters are accepted and add nothing.
                    foreach (var einzelnerParameter in parameter ?? new IDataParameter[0])
                    {
                        befehl.Parameters.Add(einzelnerParameter);
                    }
                    // The action runs while the command and the connection are still open, so any
                    // result that needs the connection must be fully read inside it, as
                    // ErstelleReader does.
                    return aktion(befehl);
                }
            }
            finally
            {
                // Only the access created here is disposed; the injected one stays open for its
                // owner.
                eigenerZugriff?.Dispose();
            }
        }
    }
}
