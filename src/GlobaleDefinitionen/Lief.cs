/*
 * Maps one supplier row to a data contract that DataContractSerializer can carry. The entity key
 * is the int lief_key_lief alone; lief_mandant travels with the row but has no Key attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Lieferant (Tabelle dbo.lief).
    /// </summary>
    [DataContract]
    public class Lief : IAbbildung
    {
        [DataMember]
        public int lief_mandant { get; set; }

        [DataMember, Key]
        public int lief_key_lief { get; set; }

        [DataMember]
        public decimal lief_lief { get; set; }

        [DataMember]
        public string lief_kurz { get; set; }

        [DataMember]
        public string lief_bez { get; set; }

        [DataMember]
        public string lief_iln { get; set; }

        /// <summary>
        /// This field is a nullable int of the same type as lief_key_lief, so a supplier can carry
        /// no value here.
        /// </summary>
        [DataMember]
        public int? lief_key_lief_bevorzugt { get; set; }

        [DataMember]
        public string lief_email_bestellung { get; set; }

        [DataMember]
        public string lief_email_retoure { get; set; }

        /// <summary>
        /// lief_deleditor and lief_deldat are both nullable and stay null until something assigns
        /// them.
        /// </summary>
        [DataMember]
        public short? lief_deleditor { get; set; }

        [DataMember]
        public DateTime? lief_deldat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
