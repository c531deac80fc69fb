using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Kunde (dbo.kund) mit einer seiner Adressen (dbo.adre) als Treffer der Kundensuche (keine Tabelle);
    /// <see cref="istPostfachAdresse"/> kennzeichnet die Zeile, die sein Postfach zeigt.
    /// </summary>
    [DataContract]
    public class KundSuche : IAbbildung
    {
        [DataMember]
        public int kund_mandant { get; set; }

        [DataMember]
        public int kund_key_kund { get; set; }

        [DataMember]
        public int kund_kund { get; set; }

        [DataMember]
        public string adre_name2 { get; set; }

        [DataMember]
        public string adre_strasse { get; set; }

        [DataMember]
        public string adre_plz { get; set; }

        [DataMember]
        public string adre_ort { get; set; }

        [DataMember]
        public string adre_pofa { get; set; }

        [DataMember]
        public bool istPostfachAdresse { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
