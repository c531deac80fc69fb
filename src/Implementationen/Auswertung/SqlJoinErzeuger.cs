/*
 * Builds the JOIN clauses and the extra select column list for an evaluation query.
 * JoineSpaltenFuer handles three inputs in a fixed order: plan levels, which are handed to
 * SqlJoinErzeugerLimitplan; grouping levels, which are mapped through _Feldzuordnungen to joins on
 * data_ columns in _DataJoinStatements; and a comma-separated field list, which is mapped by field
 * prefix to joins in _BLJoinStatements. One list, _GejointeTabellen, records which table keys the
 * grouping and field-list paths have joined, so a table reached again is not joined twice. That
 * list survives across JoineSpaltenFuer calls and is reset only by Initialisiere or replaced by
 * TrageGejointeTabellenEin. Results are read with LiesFeldliste and LiesJoinStatement, with the
 * plan parts first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen.Auswertung;

namespace Implementationen
{
    public class SqlJoinErzeuger : ISqlJoinErzeuger
    {
        /// <summary>
        /// Maps a lower-case grouping column name to a table key, which is then looked up in
        /// _DataJoinStatements; mapped keys with no entry there, such as grps and tag, yield no
        /// join.
        /// </summary>
        private Dictionary<string, string> _Feldzuordnungen;
        /// <summary>
        /// Join clauses keyed by the table prefix of a field in the field list. Most of them link
        /// through agru_, aaus_ or attr_ columns rather than data_ columns, so they rely on those
        /// tables appearing earlier in the statement.
        /// </summary>
        private Dictionary<string, string> _BLJoinStatements;
        /// <summary>
        /// Join clauses for grouping columns, each linking directly on a data_ column of the base
        /// row; every clause already ends in a newline.
        /// </summary>
        private Dictionary<string, string> _DataJoinStatements;

        public IList<Auswertungsgruppierungsebene> Planebenen { get; set; }

        /// <summary>
        /// Table keys already joined. The list is shared by data joins and field-list joins, so a
        /// key joined for a grouping level blocks a later field-list join with the same key, and
        /// the other way round.
        /// </summary>
        internal List<string> _GejointeTabellen = new List<string>();
        /// <summary>
        /// Set for each grouping level by _JoineSpaltenFuer: the clause that level added, or empty
        /// when it added none.
        /// </summary>
        private string _AktuellesJoinStatement = string.Empty;
        private string _Feldliste = string.Empty;
        private string _JoinStatement = string.Empty;
        private string _PlanFeldliste = string.Empty;
        private string _PlanJoinStatement = string.Empty;

        /// <summary>
        /// The lookup dictionaries are filled once here, and _GejointeTabellen starts empty.
        /// </summary>
        public SqlJoinErzeuger()
        {
            _BereiteJoinsVor();
        }

        /// <summary>
        /// Call this before starting a new statement: it clears the joined tables as well as the
        /// built strings, whereas JoineSpaltenFuer keeps the joined tables.
        /// </summary>
        public void Initialisiere()
        {
            _GejointeTabellen.Clear();
            _BereiteNeuenSelectVor();
        }

        private void _BereiteNeuenSelectVor()
        {
            _Feldliste = string.Empty;
            _JoinStatement = string.Empty;
            _PlanFeldliste = string.Empty;
            _PlanJoinStatement = string.Empty;
        }

        public void TrageGejointeTabellenEin(IList<string> joinTabellen)
        {
            // Replaces the record with a copy, so later additions do not alter the caller's list;
            // a null argument throws from ToList.
            _GejointeTabellen = joinTabellen.ToList();
        }

        public void JoineSpaltenFuer(IList<Auswertungsgruppierungsebene> gruppierungsebenen, string feldliste)
        {
            _PruefeDieGruppierungsebenen(gruppierungsebenen);

            // Only the output strings are reset here, so tables recorded by an earlier call stay
            // marked and will not be joined again.
            _BereiteNeuenSelectVor();

            // Order matters: the grouping levels run before the field list, so a table reached by
            // both gets its data_ clause, and the field-list columns come after the grouping
            // columns.
            _ErzeugeDieJoinStatementsFuerDiePlanebenen();
            _ErzeugeDieJoinStatementsFuerDieGruppierungsebenen(gruppierungsebenen);
            _ErzeugeDieJoinStatementsFuerDieFeldliste(feldliste);
        }

        public string LiesFeldliste()
        {
            // Plan columns come first, and the separator is added only when both parts are
            // non-empty; for example, plan "P1" and fields "F1, F2" give "P1, F1, F2".
            if (_PlanFeldliste == string.Empty)
            {
                return _Feldliste;
            }

            if (_Feldliste == string.Empty)
            {
                return _PlanFeldliste;
            }

            return _PlanFeldliste + ", " + _Feldliste;
        }

        public string LiesJoinStatement()
        {
            // Plain concatenation is enough because data clauses end in \n and field-list clauses
            // get \r\n appended.
            return _PlanJoinStatement + _JoinStatement;
        }

        private void _BereiteJoinsVor()
        {
            // Inner JOINs drop base rows that have no match, and only lage, sohl, weit and arlt
            // use LEFT JOIN here. The Fedas entries split data_Fedas by position: for a value
            // 123456, fkat uses 1, ferl uses 23, fhpt uses 45 and funt uses 6. The saisdispo entry
            // aliases sais so it can sit next to the sais join on data_key_saison_agru. The prlg
            // key joins table prlp.
            _DataJoinStatements = new Dictionary<string, string>
                                  {
                                      {"farb", "  JOIN dbo.farb WITH (NOLOCK) ON farb_mandant = data_mandant AND farb_farbe = data_farbe\n"},
                                      {"fili", "  JOIN dbo.fili WITH (NOLOCK) ON fili_mandant = data_mandant AND fili_key_fili = data_key_fili\n"},
                                      {"sais", "  JOIN dbo.sais WITH (NOLOCK) ON sais.sais_mandant = data_mandant AND sais.sais_key_saison = data_key_saison_agru\n"},
                                      {"lief", "  JOIN dbo.lief WITH (NOLOCK) ON lief_mandant = data_mandant AND lief_key_lief = data_key_lief\n"},
                                      {"wgru", "  JOIN dbo.wgru WITH (NOLOCK) ON wgru_mandant = data_mandant AND wgru_warengrp = data_warengrp\n"},
                                      {"bran", "  JOIN dbo.bran WITH (NOLOCK) ON bran_mandant = data_mandant AND bran_branche = data_branche\n"},
                                      {"absa", "  JOIN dbo.absa WITH (NOLOCK) ON absa_mandant = data_mandant AND absa_absa = data_absa\n"},
                                      {"erle", "  JOIN dbo.erle WITH (NOLOCK) ON erle_mandant = data_mandant AND erle_erlebnis = data_erlebnis\n"},
                                      {"form", "  JOIN dbo.form WITH (NOLOCK) ON form_mandant = data_mandant AND form_form = data_form\n"},
                                      {"futt", "  JOIN dbo.futt WITH (NOLOCK) ON futt_mandant = data_mandant AND futt_futter = data_futter\n"},
                                      {"trmk", "  JOIN dbo.trmk WITH (NOLOCK) ON trmk_mandant = data_mandant AND trmk_trademark = data_trademark\n"},
                                      {"lage", "  LEFT JOIN dbo.lage WITH (NOLOCK) ON lage_mandant = data_mandant AND lage_lagerplatz = data_lagerplatz\n"},
                                      {"matr", "  JOIN dbo.matr WITH (NOLOCK) ON matr_mandant = data_mandant AND matr_matr = data_matr\n"},
                                      {"risi", "  JOIN dbo.risi WITH (NOLOCK) ON risi_mandant = data_mandant AND risi_risiko = data_risiko\n"},
                                      {"sohl", "  LEFT JOIN dbo.sohl WITH (NOLOCK) ON sohl_mandant = data_mandant AND sohl_sohle = data_sohle\n"},
                                      {"weit", "  LEFT JOIN dbo.weit WITH (NOLOCK) ON weit_mandant = data_mandant AND weit_weite = data_weite\n"},
                                      {"agru", "  JOIN dbo.agru WITH (NOLOCK) ON agru_mandant = data_mandant AND agru_key_agru = data_anr\n"},
                                      {"prlg", "  JOIN dbo.prlp WITH (NOLOCK) ON prlp_mandant = data_mandant AND prlp_key_prlp = data_prlg\n"},
                                      {"fkat", "  JOIN dbo.fkat WITH (NOLOCK) ON fkat_fkat = LEFT(data_Fedas, 1)\n"},
                                      {"ferl", "  JOIN dbo.ferl WITH (NOLOCK) ON ferl_ferl = SUBSTRING(data_Fedas, 2, 2) AND ferl_fkat = LEFT(data_Fedas, 1)\n"},
                                      {"fhpt", "  JOIN dbo.fhpt WITH (NOLOCK) ON fhpt_fhpt = SUBSTRING(data_Fedas, 4, 2) AND fhpt_ferl = SUBSTRING(data_Fedas, 2, 2) AND fhpt_fkat = LEFT(data_Fedas, 1)\n"},
                                      {"funt", "  JOIN dbo.funt WITH (NOLOCK) ON funt_fhpt = SUBSTRING(data_Fedas, 4, 2) AND funt_ferl = SUBSTRING(data_Fedas, 2, 2) AND funt_fkat = LEFT(data_Fedas, 1) AND funt_funt = RIGHT(data_Fedas, 1)\n"},
                                      {"arlt", "  LEFT JOIN dbo.arlt WITH (NOLOCK) ON arlt_mandant = data_mandant AND arlt_key_agru = data_key_agru AND arlt_key_aaus = data_key_aaus\n"},
                                      {"saisdispo", "  JOIN dbo.sais AS saisdispo WITH (NOLOCK) ON saisdispo.sais_mandant = data_mandant AND saisdispo.sais_key_saison = data_key_saison_dispo\n"}
                                  };

            // arek takes the latest arek_ab not after GETDATE() and, within that date, the
            // smallest arek_pos_ref; arvk reuses both values with arvk_key_fili 0. rfgg, ming and
            // maxg alias grps so it can be joined several times. bpag looks at open lines
            // (statusWE below 4, quantity not fully received). For each mandant, agru and aaus key
            // it yields the earliest delivery date from today on if one exists, otherwise the
            // earliest past date. The inner query takes the minimum per past/future group, and the
            // outer query takes the larger of the two.
            _BLJoinStatements = new Dictionary<string, string>
                                {
                                    {"mand", "  JOIN dbo.mand WITH (NOLOCK) ON mand_mandant = data_mandant"},
                                    {"aaus", "  JOIN dbo.aaus WITH (NOLOCK) ON aaus_mandant = data_mandant AND aaus_key_agru = data_key_agru AND aaus_key_aaus = data_key_aaus"},
                                    {"absa", "  LEFT JOIN dbo.absa WITH (NOLOCK) ON absa_mandant = data_mandant AND absa_absa = aaus_absa"},
                                    {"agru", "  JOIN dbo.agru WITH (NOLOCK) ON agru_mandant = data_mandant AND agru_key_agru = data_key_agru"},
                                    {"arek","  LEFT JOIN dbo.arek WITH (NOLOCK) ON arek_mandant = data_mandant AND arek_key_agru = data_key_agru AND arek_key_aaus = data_key_aaus AND arek_pos_ref = (SELECT MIN(EP.arek_pos_ref) FROM dbo.arek EP WHERE EP.arek_mandant = data_mandant AND EP.arek_key_agru = data_key_agru AND EP.arek_key_aaus = data_key_aaus AND EP.arek_ab = arek.arek_ab) AND arek_ab = (SELECT MAX(EA.arek_ab) FROM dbo.arek EA WHERE EA.arek_mandant = data_mandant AND EA.arek_key_agru = data_key_agru AND EA.arek_key_aaus = data_key_aaus AND EA.arek_ab <= GETDATE())"},
                                    {"arvk", "  LEFT JOIN dbo.arvk WITH (NOLOCK) ON arvk_mandant = data_mandant AND arvk_key_agru = data_key_agru AND arvk_key_aaus = data_key_aaus AND arvk_key_fili = 0 AND arvk_pos_ref = arek_pos_ref AND arvk_ab = arek_ab"},
                                    {"bran", "  LEFT JOIN dbo.bran WITH (NOLOCK) ON bran_mandant = data_mandant AND bran_branche = agru_branche"},
                                    {"erle", "  LEFT JOIN dbo.erle WITH (NOLOCK) ON erle_mandant = data_mandant AND erle_erlebnis = agru_erlebnis"},
                                    {"farb", "  JOIN dbo.farb WITH (NOLOCK) ON farb_mandant = data_mandant AND farb_farbe = aaus_farbe"},
                                    {"ftex", "  LEFT JOIN dbo.ftext WITH (NOLOCK) ON ftext_mandant = data_mandant AND ftext_fkat = agru_fkat AND ftext_ferl = agru_ferl AND ftext_fhpt = agru_fhpt AND ftext_funt = agru_funt"},
                                    {"fkat", "  LEFT JOIN dbo.fkat WITH (NOLOCK) ON fkat_fkat = agru_fkat"},
                                    {"ferl", "  LEFT JOIN dbo.ferl WITH (NOLOCK) ON ferl_fkat = agru_fkat AND ferl_ferl = agru_ferl"},
                                    {"fhpt", "  LEFT JOIN dbo.fhpt WITH (NOLOCK) ON fhpt_fkat = agru_fkat AND fhpt_ferl = agru_ferl AND fhpt_fhpt = agru_fhpt"},
                                    {"funt", "  LEFT JOIN dbo.funt WITH (NOLOCK) ON funt_fkat = agru_fkat AND funt_ferl = agru_ferl AND funt_fhpt = agru_fhpt AND funt_funt = agru_funt"},
                                    {"form", "  LEFT JOIN dbo.form WITH (NOLOCK) ON form_mandant = data_mandant AND form_form = aaus_form"},
                                    {"grps", "  JOIN dbo.grps WITH (NOLOCK) ON grps_mandant = data_mandant AND grps_gg = agru_gg AND grps_pos_ref = data_pos_ref"},
                                    {"lief", "  JOIN dbo.lief WITH (NOLOCK) ON lief_mandant = data_mandant AND lief_key_lief = agru_key_lief"},
                                    {"trmk", "  LEFT JOIN dbo.trmk WITH (NOLOCK) ON trmk_mandant = data_mandant AND trmk_Trademark = agru_Trademark"},
                                    {"jzkz", "  LEFT JOIN dbo.jzkz WITH (NOLOCK) ON jzkz_mandant = data_mandant AND jzkz_jzkz = agru_jzkz"},
                                    {"lage", "  LEFT JOIN dbo.lage WITH (NOLOCK) ON lage_mandant = data_mandant AND lage_lagerplatz = aaus_lagerplatz"},
                                    {"matr", "  LEFT JOIN dbo.matr WITH (NOLOCK) ON matr_mandant = data_mandant AND matr_matr = aaus_matr"},
                                    {"risi", "  LEFT JOIN dbo.risi WITH (NOLOCK) ON risi_mandant = data_mandant AND risi_risiko = agru_risiko"},
                                    {"sais", "  LEFT JOIN dbo.sais WITH (NOLOCK) ON sais_mandant = data_mandant AND sais_key_saison = agru_key_saison"},
                                    {"sohl", "  LEFT JOIN dbo.sohl WITH (NOLOCK) ON sohl_mandant = data_mandant AND sohl_sohle = aaus_sohle"},
                                    {"attr", "  LEFT JOIN dbo.attr WITH (NOLOCK) ON attr_mandant = data_mandant AND attr_key_agru = agru_key_agru AND attr_key_aaus = aaus_key_aaus"},
                                    {"wgru", "  LEFT JOIN dbo.wgru WITH (NOLOCK) ON wgru_mandant = data_mandant AND wgru_warengrp = agru_warengrp"},
                                    {"weit", "  LEFT JOIN dbo.weit WITH (NOLOCK) ON weit_mandant = data_mandant AND weit_weite = aaus_weite"},
                                    {"fili", "  LEFT JOIN dbo.fili WITH (NOLOCK) ON fili_mandant = data_mandant AND fili_key_fili = data_key_fili"},
                                    {"futt", "  LEFT JOIN dbo.futt WITH (NOLOCK) ON futt_mandant = data_mandant AND futt_futter = aaus_futter"},
                                    {"ages", "  LEFT JOIN dbo.ages WITH (NOLOCK) ON ages_mandant = data_mandant AND ages_geschlecht = attr_geschlecht"},
                                    {"rfgg", "  LEFT JOIN dbo.grps AS rfgg WITH (NOLOCK) ON rfgg.grps_mandant = data_mandant AND rfgg.grps_gg = dbo.FRD_Get_Ref_GG(agru_gg) AND rfgg.grps_pos_ref = data_pos_ref"},
                                    {"ming", "  LEFT JOIN dbo.grps AS ming WITH (NOLOCK) ON ming.grps_mandant = data_mandant AND ming.grps_gg = agru_gg AND ming.grps_pos_ref = aaus_min_index"},
                                    {"maxg", "  LEFT JOIN dbo.grps AS maxg WITH (NOLOCK) ON maxg.grps_mandant = data_mandant AND maxg.grps_gg = agru_gg AND maxg.grps_pos_ref = aaus_max_index"},
                                    {"prae", "  LEFT JOIN dbo.prae WITH (NOLOCK) ON prae_mandant = data_mandant AND prae_praemie = agru_praemie"},
                                    {"grga", "  LEFT JOIN dbo.grga WITH (NOLOCK) ON grga_mandant = data_mandant AND grga_gg = agru_gg"},
                                    {
                                        "bpag", "  LEFT JOIN (SELECT MAX(bpag_liefzeit) AS bpag_liefzeit,\r\n" +
                                                "                                            bpag_mandant,\r\n" +
                                                "                                            bpag_key_aaus,\r\n" +
                                                "                                            bpag_key_agru \r\n" +
                                                "                                            FROM\r\n" +
                                                "                                            (SELECT MIN(bpag_liefzeit) AS bpag_liefzeit, \r\n" +
                                                "                                            CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END AS Zukunft,\r\n" +
                                                "                                            bpag_mandant, bpag_key_aaus, bpag_key_agru \r\n" +
                                                "                                            FROM dbo.bpag WITH (NOLOCK) \r\n" +
                                                "                                            WHERE bpag_statusWE < 4 \r\n" +
                                                "                                            AND bpag_menge - bpag_eing_menge <> 0 \r\n" +
                                                "                                            GROUP BY CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END , bpag_mandant, bpag_key_agru, bpag_key_aaus) as b\r\n" +
                                                "                                            GROUP BY bpag_mandant, bpag_key_agru, bpag_key_aaus) AS b1 ON b1.bpag_mandant = agru_mandant AND b1.bpag_key_agru = agru_key_agru AND b1.bpag_key_aaus = data_key_aaus"
                                    },
                                    {"arlt", "  LEFT JOIN dbo.arlt WITH (NOLOCK) ON arlt_mandant = data_mandant AND arlt_key_agru = data_key_agru AND arlt_key_aaus = data_key_aaus\n"},
                                    {"okat", "  LEFT JOIN dbo.okat WITH (NOLOCK) ON okat_mandant = data_mandant AND okat_key_okat = attr_key_okat"},
                                    {"kond", "  LEFT JOIN dbo.kond WITH (NOLOCK) ON kond_mandant = data_mandant AND kond_key_kond = attr_key_kond"},
                                    {"stkz", "  LEFT JOIN dbo.stkz WITH (NOLOCK) ON stkz_mandant = data_mandant AND stkz_key_stkz = attr_key_stkz"}
                                };

            // The keys are lower case because _JoineSpaltenFuer lowercases the column name before
            // the lookup, and the default comparer is case-sensitive.
            _Feldzuordnungen = new Dictionary<string, string>
                               {
                                   {"data_key_saison_agru", "sais"},
                                   {"data_farbe", "farb"},
                                   {"data_key_lief", "lief"},
                                   {"data_warengrp", "wgru"},
                                   {"data_key_fili", "fili"},
                                   {"data_pos_ref", "grps"},
                                   {"data_branche", "bran"},
                                   {"data_absa", "absa"},
                                   {"data_erlebnis", "erle"},
                                   {"data_form", "form"},
                                   {"data_futter", "futt"},
                                   {"data_trademark", "trmk"},
                                   {"data_lagerplatz", "lage"},
                                   {"data_matr", "matr"},
                                   {"data_risiko", "risi"},
                                   {"data_sohle", "sohl"},
                                   {"data_weite", "weit"},
                                   {"data_prlg", "prlg"},
                                   {"data_tag", "tag"},
                                   {"data_fkat", "fkat"},
                                   {"data_ferl", "ferl"},
                                   {"data_fhpt", "fhpt"},
                                   {"data_funt", "funt"},
                                   {"data_key_saison_dispo", "saisdispo"}
                               };
        }

        private void _PruefeDieGruppierungsebenen(IList<Auswertungsgruppierungsebene> gruppierungsebenen)
        {
            // Only null is rejected; an empty list simply yields no grouping joins.
            if (gruppierungsebenen == null)
            {
                throw new ArgumentNullException("gruppierungsebenen");
            }
        }

        private void _ErzeugeDieJoinStatementsFuerDiePlanebenen()
        {
            // Without plan levels, the plan parts stay as emptied by _BereiteNeuenSelectVor.
            if (Planebenen == null || Planebenen.Count == 0)
            {
                return;
            }

            // A new helper is created on each call and given only Planebenen, so plan joins are
            // not recorded in _GejointeTabellen.
            var joinLimitplan = new SqlJoinErzeugerLimitplan();

            joinLimitplan.ErzeugeDieJoinStatementsFuerDiePlanebenen(Planebenen);

            _PlanFeldliste = joinLimitplan.PlanFeldliste;
            _PlanJoinStatement = joinLimitplan.PlanJoinStatement;
        }

        private void _ErzeugeDieJoinStatementsFuerDieGruppierungsebenen(IEnumerable<Auswertungsgruppierungsebene> gruppierungsebenen)
        {
            var selectFelder = new List<string>();
            var joinStatements = new List<string>();
            // A level whose table is already joined, or whose column has no mapping, adds neither
            // a clause nor select fields.
            foreach (Auswertungsgruppierungsebene gruppierungsebene in gruppierungsebenen)
            {
                _JoineSpaltenFuer(gruppierungsebene.SpaltennameFuerFeldZuordnung, gruppierungsebene.SpaltennameImErgebnis);

                if (!string.IsNullOrEmpty(_AktuellesJoinStatement))
                {
                    // The Kennzeichen and Bezeichnung columns are each added only once within this
                    // call, even when several levels name the same column.
                    if (!selectFelder.Contains(gruppierungsebene.SpaltennameFuerKennzeichen))
                    {
                        selectFelder.Add(gruppierungsebene.SpaltennameFuerKennzeichen);
                    }

                    if (!selectFelder.Contains(gruppierungsebene.SpaltennameFuerBezeichnung))
                    {
                        selectFelder.Add(gruppierungsebene.SpaltennameFuerBezeichnung);
                    }

                    joinStatements.Add(_AktuellesJoinStatement);
                }
            }
            // These assignments overwrite, rather than append to, the field list and join string
            // for this call.
            _Feldliste = string.Join(", ", selectFelder);
            _JoinStatement = string.Join(string.Empty, joinStatements);
        }

        private void _ErzeugeDieJoinStatementsFuerDieFeldliste(string feldliste)
        {
            // A null, empty or whitespace field list leaves _Feldliste and _JoinStatement as the
            // grouping levels built them.
            if (string.IsNullOrWhiteSpace(feldliste))
            {
                return;
            }

            string joinStatementsFuerSonderfelder = "";
            // Each piece is trimmed before its prefix is looked up, but _Feldliste receives the
            // field list text unchanged.
            string[] felder = feldliste.Split(new[] { ','});
            foreach (string feld in felder)
            {
                joinStatementsFuerSonderfelder += _JoineTabellenFuer(feld.Trim());
            }

            if(!string.IsNullOrWhiteSpace(_Feldliste))
            {
                // For example, grouping columns "K, B" and field list "aaus_farbe, agru_bez" give
                // "K, B, aaus_farbe, agru_bez".
                _Feldliste = _Feldliste + ", " + feldliste;
            }
            else
            {
                _Feldliste = feldliste;
            }

            _JoinStatement += joinStatementsFuerSonderfelder;
        }

        private string _JoineTabellenFuer(string feldname)
        {
            // The table key is the lower-cased field name reduced by KuerzeAuf(4); it produces a
            // clause only if the result equals a key in _BLJoinStatements.
            string tabelle = feldname.ToLower().KuerzeAuf(4);

            if (string.IsNullOrWhiteSpace(tabelle) || _IstGejoint(tabelle))
            {
                return string.Empty;
            }

            // The key is recorded before the lookup, so an unknown prefix is also remembered and
            // later fields with the same prefix are skipped straight away.
            _MerkeJoin(tabelle);

            return _ErmittleBLJoinStatementsFuer(tabelle);
        }

        private string _ErmittleBLJoinStatementsFuer(string tabelle)
        {
            // Keys not in the dictionary contribute nothing.
            if (!_BLJoinStatements.ContainsKey(tabelle))
            {
                return string.Empty;
            }

            // These four keys depend on another table's columns, so they go to helpers that first
            // add the prerequisite join when it is missing.
            if(tabelle.Equals("arvk"))
            {
                return _ErstelleBLJoinStatementsFuerArvk();
            }

            if (tabelle.Equals("okat"))
            {
                return _ErstelleBLJoinStatementsFuerOkat();
            }

            if (tabelle.Equals("kond"))
            {
                return _ErstelleBLJoinStatementsFuerKond();
            }

            if (tabelle.Equals("stkz"))
            {
                return _ErstelleBLJoinStatementsFuerStkz();
            }

            // Plain entries get \r\n appended so that clauses stay separated when concatenated.
            return _BLJoinStatements[tabelle] + "\r\n";
        }

        private string _ErstelleBLJoinStatementsFuerArvk()
        {
            string joinStatementsFuerArvk = "";

            // The ON clause of arvk uses arek_pos_ref and arek_ab, so the arek join is placed in
            // front of it unless already present. arek is then recorded so that a later arek field
            // does not repeat it.
            if (!_IstGejoint("arek"))
            {
                _MerkeJoin("arek");
                joinStatementsFuerArvk += _BLJoinStatements["arek"] + "\r\n";
            }

            joinStatementsFuerArvk += _BLJoinStatements["arvk"] + "\r\n";

            return joinStatementsFuerArvk;
        }

        private string _ErstelleBLJoinStatementsFuerOkat()
        {
            string joinStatementsFuerAttr = "";

            // okat joins on attr_key_okat, so attr is added first when it is not yet joined.
            if (!_IstGejoint("attr"))
            {
                _MerkeJoin("attr");
                joinStatementsFuerAttr += _BLJoinStatements["attr"] + "\r\n";
            }

            joinStatementsFuerAttr += _BLJoinStatements["okat"] + "\r\n";

            return joinStatementsFuerAttr;
        }

        private string _ErstelleBLJoinStatementsFuerKond()
        {
            string joinStatementsFuerAttr = "";

            // Same prerequisite as okat, because kond joins on attr_key_kond.
            if (!_IstGejoint("attr"))
            {
                _MerkeJoin("attr");
                joinStatementsFuerAttr += _BLJoinStatements["attr"] + "\r\n";
            }

            joinStatementsFuerAttr += _BLJoinStatements["kond"] + "\r\n";

            return joinStatementsFuerAttr;
        }

        private string _ErstelleBLJoinStatementsFuerStkz()
        {
            string joinStatementsFuerAttr = "";

            // stkz joins on attr_key_stkz, so attr is added first when it is missing.
            if (!_IstGejoint("attr"))
            {
                _MerkeJoin("attr");
                joinStatementsFuerAttr += _BLJoinStatements["attr"] + "\r\n";
            }

            joinStatementsFuerAttr += _BLJoinStatements["stkz"] + "\r\n";

            return joinStatementsFuerAttr;
        }

        private void _JoineSpaltenFuer(string gruppierungsSpalteFuerFeldZuordnung, string spaltennameImErgebnis)
        {
            // SpaltennameFuerFeldZuordnung takes precedence; SpaltennameImErgebnis is used only
            // when it is null or empty, and in that case it must not be null.
            string feld = string.IsNullOrEmpty(gruppierungsSpalteFuerFeldZuordnung) ? spaltennameImErgebnis.ToLower() : gruppierungsSpalteFuerFeldZuordnung.ToLower();
            // Reset before the lookup so that a level without a mapping reports no clause instead
            // of the previous level's clause.
            _AktuellesJoinStatement = string.Empty;

            if (_Feldzuordnungen.ContainsKey(feld))
            {
                _FuegeJoinHinzu(_Feldzuordnungen[feld]);
            }
        }

        private void _FuegeJoinHinzu(string tabelle)
        {
            // A key that is already joined yields no clause, so two grouping levels on the same
            // table produce one join.
            if (string.IsNullOrWhiteSpace(tabelle) || _IstGejoint(tabelle))
            {
                return;
            }

            // Returning here also leaves the key unrecorded, so a key such as grps remains free
            // for a field-list join.
            if (!_DataJoinStatements.ContainsKey(tabelle))
            {
                return;
            }

            _AktuellesJoinStatement = _DataJoinStatements[tabelle];
            _MerkeJoin(tabelle);
        }
        
        private bool _IstGejoint(string tabelle)
        {
            return _GejointeTabellen.Contains(tabelle);
        }

        private void _MerkeJoin(string tabelle)
        {
            _GejointeTabellen.Add(tabelle);
        }
    }
}
