/*
 * Maps one row of the jzkz table as a data contract, keyed by jzkz_jzkz, with a description, an
 * editor and an optional edit date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.jzkz (ein Jahreszeitkennzeichen).
    /// </summary>
    [DataContract]
    public class Jzkz : IAbbildung
    {
        [DataMember]
        public int jzkz_mandant { get; set; }

        /// <summary>
        /// A byte, so the key can take at most 256 distinct values, 0 to 255.
        /// </summary>
        [DataMember, Key]
        public byte jzkz_jzkz { get; set; }

        [DataMember]
        public string jzkz_bez { get; set; }

        [DataMember]
        public short jzkz_editor { get; set; }

        [DataMember]
        public DateTime? jzkz_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
