/*
 * Holds the figures of one limit plan: header values such as name, season, date and planned
 * turnover, plus one entry per merchandise group for the limit sheet and one per supplier and
 * group for the analysis sheets. The two lists start as null, so DatenOk should be checked before
 * the figures are written out.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen.Auswertung
{
    /// <summary>
    /// Die Zahlen eines Limitplans, die in eine easy@limit Excel-Datei geschrieben werden.
    /// </summary>
    public class ELDaten
    {
        public string LimitName { get; set; }
        public string LimitSaison { get; set; }
        public DateTime LimitDatum { get; set; }
        public decimal LimitIstUmsatzVJ { get; set; }
        public decimal LimitPlanUmsatzEntwicklung { get; set; }
        public decimal LimitPlanUmsatz { get; set; }
        public decimal LimitSaisonAnteil { get; set; }
        /// <summary>
        /// Both lists are plain settable properties; nothing here fills them or checks their
        /// contents.
        /// </summary>
        public IList<ELLimitWarengruppe> LimitWarengruppen { get; set; }
        public IList<ELAnalyseWarengruppe> AnalyseWarengruppen { get; set; }

        /// <summary>
        /// Returns true only when both lists are assigned; empty lists still pass, so a plan with
        /// no groups counts as complete.
        /// </summary>
        public bool DatenOk()
        {
            return LimitWarengruppen != null && AnalyseWarengruppen != null;
        }
    }

    /// <summary>
    /// Die Werte einer Warengruppe im Limitblatt.
    /// </summary>
    public class ELLimitWarengruppe
    {
        public string Warengruppe { get; set; }
        public decimal UmsatzVkIstBrutto { get; set; }
        public decimal AnteilStandardwareZumVkUmsatz { get; set; }
        public decimal Preisverlust { get; set; }
        public decimal PreisverlustPlansaisonInProzent { get; set; }
        public decimal WeEkNetto { get; set; }
        public decimal WeVkBrutto { get; set; }
        public decimal KalkulationPlansaisonInProzent { get; set; }
        public decimal LagerbestandsaenderungInProzent { get; set; }
        public decimal VororderInProzent { get; set; }
        public decimal DurchschnittsVk { get; set; }
        /// <summary>
        /// Sortimentsgroesse is the only whole number in a limit row; every other figure is
        /// decimal.
        /// </summary>
        public int Sortimentsgroesse { get; set; }
    }

    /// <summary>
    /// Die Werte eines Lieferanten im Analyseblatt seiner Warengruppe.
    /// </summary>
    public class ELAnalyseWarengruppe
    {
        /// <summary>
        /// Warengruppe is a string here and in ELLimitWarengruppe, and so can be matched against
        /// the group names of a limit row.
        /// </summary>
        public string Warengruppe { get; set; }
        public string Lieferant { get; set; }
        public decimal WareneinsatzEkNetto { get; set; }
        public decimal UmsatzMenge { get; set; }
        public decimal UmsatzVkWertBrutto { get; set; }
        public decimal RohertragNettoInProtzent { get; set; }
        public decimal BestandMenge { get; set; }
    }
}
