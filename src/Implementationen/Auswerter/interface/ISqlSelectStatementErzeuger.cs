/*
 * Builder for the final select statement. It is built from operations, grouping levels, filters, a
 * table name, ORDER BY text, a field list and an optional row cap. It returns SQL text and a
 * parameter dictionary, and exposes Planebenen as a settable list.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ISqlSelectStatementErzeuger
    {
        IList<Auswertungsgruppierungsebene> Planebenen { get; set; }

        void SetzeStatement(
            ServerParameter serverParameter,
            IList<IAuswertungsvorgang> vorgangsListe,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            IList<Filterkriterium> filterkriterien,
            string tabellenname,
            string orderByStatement,
            string feldliste,
            int? selectTop);

        string LiesStatement();

        Dictionary<string, object> LiesParameter();
    }
}
