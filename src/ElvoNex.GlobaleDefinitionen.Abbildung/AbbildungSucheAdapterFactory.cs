/*
 * Maps each grouping level the standard search knows to the entity type whose table is searched
 * and to its key and description columns. The mapping is one static dictionary that AdapterFuer
 * reads by key. Most levels use their _bez column, but Filiale, Lieferant and Warengruppe use
 * _kurz. SaisonAgru and DispoSaison share the Sais type but key on different columns, sais_saison
 * and sais_key_saison.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Abbildung
{
    /// <summary>
    /// Die Gruppierungsebenen, die die Standardsuche in ihrer Stammtabelle sucht, mit den Spalten für Kennzeichen
    /// und Bezeichnung, die auch die Auswertungen nennen.
    /// </summary>
    public class AbbildungSucheAdapterFactory : IAbbildungSucheAdapterFactory
    {
        /// <summary>
        /// Built once and shared by all instances, it holds 21 levels; a level missing here has no
        /// adapter.
        /// </summary>
        private static readonly Dictionary<GruppierungsebeneTyp, AbbildungSucheAdapter> _Adapter = new Dictionary<GruppierungsebeneTyp, AbbildungSucheAdapter>
        {
            { GruppierungsebeneTyp.Absatz, new AbbildungSucheAdapter(typeof(Absa), "absa_absa", "absa_bez") },
            { GruppierungsebeneTyp.Branche, new AbbildungSucheAdapter(typeof(Bran), "bran_branche", "bran_bez") },
            { GruppierungsebeneTyp.Erlebnisbereich, new AbbildungSucheAdapter(typeof(Erle), "erle_erlebnis", "erle_bez") },
            { GruppierungsebeneTyp.Farbe, new AbbildungSucheAdapter(typeof(Farb), "farb_farbe", "farb_bez") },
            { GruppierungsebeneTyp.Filiale, new AbbildungSucheAdapter(typeof(Fili), "fili_fili", "fili_kurz") },
            { GruppierungsebeneTyp.Form, new AbbildungSucheAdapter(typeof(Form), "form_form", "form_bez") },
            { GruppierungsebeneTyp.Futter, new AbbildungSucheAdapter(typeof(Futt), "futt_futter", "futt_bez") },
            { GruppierungsebeneTyp.Handelsmarke, new AbbildungSucheAdapter(typeof(Trmk), "trmk_trademark", "trmk_bez") },
            { GruppierungsebeneTyp.Lagerplatz, new AbbildungSucheAdapter(typeof(Lage), "lage_lagerplatz", "lage_bez") },
            { GruppierungsebeneTyp.Lieferant, new AbbildungSucheAdapter(typeof(Lief), "lief_lief", "lief_kurz") },
            { GruppierungsebeneTyp.Material, new AbbildungSucheAdapter(typeof(Matr), "matr_matr", "matr_bez") },
            { GruppierungsebeneTyp.Risiko, new AbbildungSucheAdapter(typeof(Risi), "risi_risiko", "risi_bez") },
            { GruppierungsebeneTyp.Sohle, new AbbildungSucheAdapter(typeof(Sohl), "sohl_sohle", "sohl_bez") },
            { GruppierungsebeneTyp.Warengruppe, new AbbildungSucheAdapter(typeof(Wgru), "wgru_warengrp", "wgru_kurz") },
            { GruppierungsebeneTyp.Weite, new AbbildungSucheAdapter(typeof(Weit), "weit_weite", "weit_bez") },
            { GruppierungsebeneTyp.SaisonAgru, new AbbildungSucheAdapter(typeof(Sais), "sais_saison", "sais_bez") },
            { GruppierungsebeneTyp.DispoSaison, new AbbildungSucheAdapter(typeof(Sais), "sais_key_saison", "sais_bez") },
            { GruppierungsebeneTyp.FedasKategorie, new AbbildungSucheAdapter(typeof(Fkat), "fkat_fkat", "fkat_bez") },
            { GruppierungsebeneTyp.FedasErlebnisbereich, new AbbildungSucheAdapter(typeof(Ferl), "ferl_ferl", "ferl_bez") },
            { GruppierungsebeneTyp.FedasHauptgruppe, new AbbildungSucheAdapter(typeof(Fhpt), "fhpt_fhpt", "fhpt_bez") },
            { GruppierungsebeneTyp.FedasUntergruppe, new AbbildungSucheAdapter(typeof(Funt), "funt_funt", "funt_bez") }
        };

        public AbbildungSucheAdapter AdapterFuer(GruppierungsebeneTyp gruppierungsebeneTyp)
        {
            // The dictionary indexer throws KeyNotFoundException for a level without an entry,
            // such as Agru or NichtBelegt, instead of returning null.
            return _Adapter[gruppierungsebeneTyp];
        }
    }
}
