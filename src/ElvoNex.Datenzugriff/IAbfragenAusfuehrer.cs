/*
 * ErzeugeParameter builds one named IDataParameter; the array overloads of FuehreStatementAus,
 * ErmittleWertAusStatement and ErstelleReader take such parameters, while FuehreStatementAus and
 * ErstelleReader also accept a name-to-value Dictionary. ErmittleWertAusStatement returns a single
 * object and ErstelleReader an IDataReader, each with an explicit CommandType.
 */
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt ein SQL-Statement mit Parametern auf der Datenbank des Kunden aus.
    /// </summary>
    public interface IAbfragenAusfuehrer
    {
        IDataParameter ErzeugeParameter(string name, object wert);

        int FuehreStatementAus(ServerParameter serverParameter, string statement, IDataParameter[] parameter, CommandType commandType);

        int FuehreStatementAus(ServerParameter serverParameter, string statement, Dictionary<string, object> parameter, CommandType commandType);

        object ErmittleWertAusStatement(ServerParameter serverParameter, string statement, IDataParameter[] parameter, CommandType commandType);

        IDataReader ErstelleReader(ServerParameter serverParameter, string statement, IDataParameter[] parameter, CommandType commandType);

        IDataReader ErstelleReader(ServerParameter serverParameter, string statement, Dictionary<string, object> parameter, CommandType commandType);
    }
}
