/*
 * Serializable mapping of one napl row. The entity key is the int napl_key_napl; the text
 * napl_napl is a separate column without a Key attribute, and napl_bez holds its description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.napl (ein Kennzeichen der Nachhaltigkeit).
    /// </summary>
    [DataContract]
    public class Napl : IAbbildung
    {
        [DataMember]
        public int napl_mandant { get; set; }

        [DataMember, Key]
        public int napl_key_napl { get; set; }

        [DataMember]
        public string napl_napl { get; set; }

        [DataMember]
        public string napl_bez { get; set; }

        [DataMember]
        public short napl_editor { get; set; }

        /// <summary>
        /// This date is nullable, so a row may carry no edit date.
        /// </summary>
        [DataMember]
        public DateTime? napl_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
