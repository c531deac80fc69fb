/*
 * Facade for building the SQL of one evaluation around a temporary table. A table name is set from
 * the evaluation name. Drop, create, insert and select statements are then each produced by a
 * Setze call and read back by a matching Lies call. Insert and select also return name-to-value
 * parameter dictionaries, and Planebenen carries grouping levels as a settable list.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ISqlErzeuger
    {
        IList<Auswertungsgruppierungsebene> Planebenen { get; set; }

        void SetzeNamenFuerDieTemporaereTabelle(string auswertungsname);
        string LiesNamenDerTemporaerenTabelle();

        void SetzeDropStatement();
        string LiesDropStatement();

        string LiesLoeschStatement();

        void SetzeCreateStatement(
            IList<IAuswertungsvorgang> auswertungsvorgaenge,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen);

        string LiesCreateStatement();

        /// <summary>
        /// Takes one operation, while the create step takes the whole list, so insert statements
        /// are built per operation.
        /// </summary>
        void SetzeInsertStatement(
            IAuswertungsvorgang auswertungsvorgang,
            IList<Filterkriterium> filterkriterien,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            ServerParameter serverParameter);

        string LiesInsertStatement();
        /// <summary>
        /// Parameter names mapped to values that belong with the statement returned by
        /// LiesInsertStatement.
        /// </summary>
        Dictionary<string, object> LiesInsertStatementParameter();

        void SetzeSelectStatement(
            ServerParameter serverParameter,
            IList<IAuswertungsvorgang> vorgangsListe,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            IList<Filterkriterium> filterkriterien,
            string tabellenname,
            string orderByStatement,
            string feldliste,
            int? selectTop);

        string LiesSelectStatement();
        Dictionary<string, object> LiesSelectStatementParameter();
    }
}
