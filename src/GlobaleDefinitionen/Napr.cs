/*
 * Serializable mapping of one napr row. The entity key is the int napr_key_napr; the text
 * napr_napr is a separate column without a Key attribute, and napr_bez holds its description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.napr (ein Kennzeichen der Nachhaltigkeit).
    /// </summary>
    [DataContract]
    public class Napr : IAbbildung
    {
        [DataMember]
        public int napr_mandant { get; set; }

        [DataMember, Key]
        public int napr_key_napr { get; set; }

        [DataMember]
        public string napr_napr { get; set; }

        [DataMember]
        public string napr_bez { get; set; }

        [DataMember]
        public short napr_editor { get; set; }

        /// <summary>
        /// This date is nullable, so a row may carry no edit date.
        /// </summary>
        [DataMember]
        public DateTime? napr_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
