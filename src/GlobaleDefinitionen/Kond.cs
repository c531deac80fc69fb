/*
 * Maps one row of the kond table as a data contract; the int kond_key_kond is the key, and
 * kond_kond is a separate string column, not part of the key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.kond (eine Konditionsgruppe).
    /// </summary>
    [DataContract]
    public class Kond : IAbbildung
    {
        [DataMember]
        public int kond_mandant { get; set; }

        [DataMember, Key]
        public int kond_key_kond { get; set; }

        [DataMember]
        public string kond_kond { get; set; }

        [DataMember]
        public string kond_bez { get; set; }

        [DataMember]
        public short kond_editor { get; set; }

        /// <summary>
        /// Nullable, so a row may carry no edit date at all.
        /// </summary>
        [DataMember]
        public DateTime? kond_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
