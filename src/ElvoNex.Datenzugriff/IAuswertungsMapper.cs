/*
 * Evaluation reader whose T, unlike IDatenMapper's, has no IAbbildung constraint. Filter criteria
 * and an article list definition go in through two setters, while ErmittleAuswertungsdaten
 * receives the SQL ready-made, together with its parameters, grouping levels and references.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest die Zeilen einer Auswertung aus ihrer Ergebnistabelle.
    /// </summary>
    public interface IAuswertungsMapper<T>
    {
        void SetzeFilter(IList<Filterkriterium> filterkriterien);

        void SetzeArtikelListenDefinition(BLDefinitionen listenDefinitionen);

        IList<T> ErmittleAuswertungsdaten(ServerParameter serverParameter, string selectStatement, Dictionary<string, object> selectStatementParameter, IList<Auswertungsgruppierungsebene> gruppierungsebenen, List<int> referenzen);
    }
}
