/*
 * Builder for an insert statement into a named table. It is built from one operation, filter
 * criteria, grouping levels and server parameters, and returns its SQL text plus a name-to-value
 * parameter dictionary.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ISqlInsertStatementErzeuger
    {
        Dictionary<string, object> LiesParameter();
        string LiesStatement();

        void SetzeStatement(
            IAuswertungsvorgang auswertungsvorgang,
            IList<Filterkriterium> filterkriterien,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            ServerParameter serverParameter,
            string tabellenname);
    }
}
