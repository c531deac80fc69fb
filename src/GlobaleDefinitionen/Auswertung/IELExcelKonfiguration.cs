using System.Collections.Generic;

namespace GlobaleDefinitionen.Auswertung
{
    /// <summary>
    /// Wo in einer easy@limit Excel-Vorlage welche Werte stehen.
    /// </summary>
    public interface IELExcelKonfiguration
    {
        string ExcelDatei { get; }
        string LimitBlatt { get; }
        ELLimitKopfZuZelle LimitKopfZuZelle { get; }
        ELLimitWertZuZeile LimitWertZuZeile { get; }
        IList<ELWgruKonfiguration> WgruKonfiguration { get; }
        int StartZeileAnalyseBlatt { get; }
        IELWarengruAnalyseWertZuSpalte WarengruAnalyseWertZuSpalte { get; }

        /// <summary>
        /// Die Spalte der Warengruppe im Limitblatt, null wenn sie keine hat.
        /// </summary>
        string LimitSpalte(string warengruppe);
    }

    /// <summary>
    /// Die Zellen der Kopfwerte im Limitblatt.
    /// </summary>
    public class ELLimitKopfZuZelle
    {
        public string LimitName { get; set; }
        public string LimitSaison { get; set; }
        public string LimitDatum { get; set; }
        public string LimitIstUmsatzVJ { get; set; }
        public string LimitPlanUmsatzEntwicklung { get; set; }
        public string LimitPlanUmsatz { get; set; }
        public string LimitSaisonAnteil { get; set; }
    }

    /// <summary>
    /// Die Zeilen der Werte einer Warengruppe im Limitblatt.
    /// </summary>
    public class ELLimitWertZuZeile
    {
        public int UmsatzVkIstBrutto { get; set; }
        public int AnteilStandardwareZumVkUmsatz { get; set; }
        public int Preisverlust { get; set; }
        public int PreisverlustPlansaisonInProzent { get; set; }
        public int WeEkNetto { get; set; }
        public int WeVkBrutto { get; set; }
        public int KalkulationPlansaisonInProzent { get; set; }
        public int LagerbestandsaenderungInProzent { get; set; }
        public int VororderInProzent { get; set; }
        public int DurchschnittsVk { get; set; }
        public int Sortimentsgroesse { get; set; }
    }

    /// <summary>
    /// Das Analyseblatt einer Warengruppe.
    /// </summary>
    public class ELWgruKonfiguration
    {
        public string Warengruppe { get; set; }
        public string AnalyseBlattname { get; set; }
        public int AnalyseMaxZeilen { get; set; }
    }

    /// <summary>
    /// Die Spalten der Werte eines Lieferanten in einem Analyseblatt.
    /// </summary>
    public interface IELWarengruAnalyseWertZuSpalte
    {
        string Lieferant();
        string WareneinsatzEkNetto();
        string UmsatzMenge();
        string UmsatzVkWertBrutto();
        string RohertragNettoInProtzent();
        string BestandMenge();
    }
}
