/*
 * Two-step builder: SetzeStatement takes operations, grouping levels and a table name, and
 * LiesStatement returns the built statement.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ISqlCreateStatementErzeuger
    {
        void SetzeStatement(
            IList<IAuswertungsvorgang> auswertungsvorgaenge,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            string tabellenname);

        string LiesStatement();
    }
}
