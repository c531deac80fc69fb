/*
 * Maps one row of the kund table as a data contract, identified by kund_key_kund alone; every
 * other property is a plain column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.kund (ein Kunde); sein Schlüssel ist der adre_key_adre seiner Adressen.
    /// </summary>
    [DataContract]
    public class Kund : IAbbildung
    {
        [DataMember]
        public int kund_mandant { get; set; }

        [DataMember, Key]
        public int kund_key_kund { get; set; }

        /// <summary>
        /// A decimal here, while KundSuche declares kund_kund as int, so any code moving a value
        /// between the two must keep it within int range and without fractions.
        /// </summary>
        [DataMember]
        public decimal kund_kund { get; set; }

        [DataMember]
        public string kund_kurz { get; set; }

        [DataMember]
        public string kund_verbundnr { get; set; }

        [DataMember]
        public string kund_ust_ident { get; set; }

        [DataMember]
        public string kund_spr { get; set; }

        [DataMember]
        public bool kund_ist_mitarbeiter { get; set; }

        /// <summary>
        /// Non-nullable, so a customer with no value set carries 0.
        /// </summary>
        [DataMember]
        public decimal kund_total_menge { get; set; }

        [DataMember]
        public DateTime? kund_deldat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
