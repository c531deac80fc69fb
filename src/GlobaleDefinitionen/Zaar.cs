/*
 * Carries one row of dbo.zaar as a data contract, holding an active flag, a byte for the receipt
 * and a short that sets the order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.zaar (eine Zahlungsart).
    /// </summary>
    [DataContract]
    public class Zaar : IAbbildung
    {
        [DataMember]
        public int zaar_mandant { get; set; }

        /// <summary>
        /// The key is a byte, so payment type codes are limited to 0 through 255.
        /// </summary>
        [DataMember, Key]
        public byte zaar_zahlungsart { get; set; }

        [DataMember]
        public string zaar_bez { get; set; }

        [DataMember]
        public bool zaar_aktiv { get; set; }

        [DataMember]
        public byte zaar_beleg { get; set; }

        /// <summary>
        /// zaar_reihenfolge is a short, and it is kept separate from the byte key.
        /// </summary>
        [DataMember]
        public short zaar_reihenfolge { get; set; }

        [DataMember]
        public short zaar_editor { get; set; }

        [DataMember]
        public DateTime? zaar_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
