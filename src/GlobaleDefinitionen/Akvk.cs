using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.akvk (eine Verkaufskalkulation je Lieferant und Warengruppe bis zu einem Einkaufspreis).
    /// </summary>
    [DataContract]
    public class Akvk : IAbbildung
    {
        [DataMember]
        public int akvk_mandant { get; set; }

        [DataMember, Key]
        public int akvk_key_akvk { get; set; }

        [DataMember]
        public int akvk_key_lief { get; set; }

        [DataMember]
        public string akvk_warengrp { get; set; }

        [DataMember]
        public decimal akvk_bis_ek { get; set; }

        [DataMember]
        public decimal akvk_kalkulation { get; set; }

        [DataMember]
        public decimal akvk_multiplikator { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
