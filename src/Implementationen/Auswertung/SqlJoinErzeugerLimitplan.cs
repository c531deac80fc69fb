using System.Collections.Generic;
namespace Implementationen.Auswertung
{
    /// <summary>
    /// Diese Klasse erzeugt die für einen Datenbankabgleich erforderlichen SQL-Statements.
    /// </summary>
    public class SqlJoinErzeugerLimitplan
    {
        /// <summary>
        /// Ruft die Feldliste für die Planebenen ab.
        /// </summary>
        public string PlanFeldliste { get; set; }

        /// <summary>
        /// Ruft das Join-SQLStatement für die Planebenen ab.
        /// </summary>
        public string PlanJoinStatement { get; set; }

        /// <summary>
        /// Erzeugt die Join-Statements für die Planebenen.
        /// </summary>
        /// <param name="planebenen">Die zu verwendenden Ebenen.</param>
        public void ErzeugeDieJoinStatementsFuerDiePlanebenen(IList<GlobaleDefinitionen.Auswertungsgruppierungsebene> planebenen)
        {
            // With no levels both properties keep their previous values, which may come from an
            // earlier call.
            if (planebenen == null || planebenen.Count == 0)
            {
                return;
            }
            // The first step assigns rather than appends, so each call starts fresh. The client
            // condition has to come last, after the ON/AND chain.
            this._SetzeDiePlanFeldlisteUndDenAnfangDesPlanJoinStatements();
            this._DurchlaufeDiePlanebenenUndFuegeDieEbeneDemPlanJoinStatementHinzu(planebenen);
            this._HaengeDenMandantenAnDasPlanJoinStatement();
        }

        /// <summary>
        /// Setzt die Feldliste für die Planebenen und den Anfang des Plan-Join-Statements.
        /// </summary>
        private void _SetzeDiePlanFeldlisteUndDenAnfangDesPlanJoinStatements()
        {
            this.PlanFeldliste = "lims_key_lims, lims_lfdnr";
            // RIGHT OUTER JOIN keeps every lims row, even one without matching data rows.
            this.PlanJoinStatement = " RIGHT OUTER JOIN dbo.lims\n";
        }

        /// <summary>
        /// Duchläuft die Planebenen und fügt die jeweilige Planebene dem Plan-Join-Statement hinzu.
        /// </summary>
        /// <param name="planebenen">Die zu verwendenden Ebenen.</param>
        private void _DurchlaufeDiePlanebenenUndFuegeDieEbeneDemPlanJoinStatementHinzu(IEnumerable<GlobaleDefinitionen.Auswertungsgruppierungsebene> planebenen)
        {
            int laufnummer = 1;
            foreach (var stufe in planebenen)
            {
                // The client is not a numbered level. It is joined separately by lims_mandant.
                // Numbering has no gaps, e.g. [Mandant, Artikel, Ausfuehrung] gives ebene1 =
                // Artikel and ebene2 = Ausfuehrung.
                if (stufe.SpaltennameImErgebnis == "data_mandant")
                {
                    continue;
                }
                this.PlanFeldliste += ", lims_key_wert_ebene" + laufnummer;
                this.PlanJoinStatement += this._ErstelleTeilJoinFuerEbeneNr(laufnummer, stufe);
                laufnummer++;
            }
        }

        /// <summary>
        /// Erstellt den Teil des Join-Statements für die jeweilige Planebene.
        /// </summary>
        /// <param name="ebene">Die laufende Nummer der Ebene.</param>
        /// <param name="gruppierungsebene">Die Ebene.</param>
        /// <returns>Das Join-Statement für die Planebene.</returns>
        private string _ErstelleTeilJoinFuerEbeneNr(int ebene, GlobaleDefinitionen.Auswertungsgruppierungsebene gruppierungsebene)
        {
            // The first level opens the ON clause and later ones add AND. Level 1 has no IS NULL
            // alternative, so it must always match.
            string erstesOderWeiteres = (ebene == 1 ? "      ON " : "     AND ");
            // From level 2 on, a NULL plan value matches any data value on that level.
            string oderNull = (ebene == 1 ? "" : "          OR lims_key_wert_ebene" + ebene + " IS NULL" + "\n");
            string segment = erstesOderWeiteres +
                             "(lims_key_wert_ebene" + ebene + " = " + gruppierungsebene.SpaltennameImErgebnis + "\n" +
                             oderNull +
                             "          OR (lims_key_wert_ebene" + ebene + " = -1" + "\n" +
                             "              AND " + gruppierungsebene.SpaltennameImErgebnis + " NOT IN (" + this._ErstelleSubSelectFuerEbeneNr(ebene) + ")))" + "\n";
            return segment;
        }

        /// <summary>
        /// Erstellt das zu verwendende Sub-Select für die Planebene.
        /// </summary>
        /// <param name="ebene">Die laufende Nummer der Ebene.</param>
        /// <returns>Das Sub-Select für die Planebene.</returns>
        private string _ErstelleSubSelectFuerEbeneNr(int ebene)
        {
            string alias = "l" + ebene;
            string einrueckung = "                                 ";
            string statement = "SELECT lims_key_wert_ebene" + ebene + "\n" +
                               einrueckung + "  FROM dbo.lims " + alias + "\n" +
                               einrueckung + " WHERE " + alias + ".lims_mandant = lims.lims_mandant" + "\n" +
                               einrueckung + "   AND " + alias + ".lims_key_limk = lims.lims_key_limk" + "\n" +
                               einrueckung + "   AND " + alias + ".lims_key_lims = lims.lims_key_lims" + "\n";
            // Level values before this one narrow the sub-select. For example, level 3 adds
            // conditions for levels 1 and 2, so explicit values only count within the same branch.
            for (int laufnummer = 1; laufnummer < ebene; laufnummer++)
            {
                statement +=
                            einrueckung + "   AND " + alias + ".lims_key_wert_ebene" + laufnummer + " = lims.lims_key_wert_ebene" + laufnummer + "\n";
            }
            // NULLs must be excluded because NOT IN over a list containing NULL is never true. The
            // unqualified column resolves to alias l.
            statement += einrueckung + "   AND lims_key_wert_ebene" + ebene + " IS NOT null";
            return statement;
        }

        /// <summary>
        /// Hängt den Mandanten an das Plan-Join-Statement an.
        /// </summary>
        private void _HaengeDenMandantenAnDasPlanJoinStatement()
        {
            this.PlanJoinStatement += "   AND lims_mandant = data_mandant" + "\n";
        }
    }
}
