/*
 * Serializable mapping of one nave row. The entity key is the int nave_key_nave; the text
 * nave_nave is a separate column without a Key attribute, and nave_bez holds its description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.nave (ein Kennzeichen der Nachhaltigkeit).
    /// </summary>
    [DataContract]
    public class Nave : IAbbildung
    {
        [DataMember]
        public int nave_mandant { get; set; }

        [DataMember, Key]
        public int nave_key_nave { get; set; }

        [DataMember]
        public string nave_nave { get; set; }

        [DataMember]
        public string nave_bez { get; set; }

        [DataMember]
        public short nave_editor { get; set; }

        /// <summary>
        /// This date is nullable, so a row may carry no edit date.
        /// </summary>
        [DataMember]
        public DateTime? nave_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
