/*
 * Serializable mapping of one naen row. The entity key is the int naen_key_naen; the text
 * naen_naen is a separate column without a Key attribute, and naen_bez holds its description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.naen (ein Kennzeichen der Nachhaltigkeit).
    /// </summary>
    [DataContract]
    public class Naen : IAbbildung
    {
        [DataMember]
        public int naen_mandant { get; set; }

        [DataMember, Key]
        public int naen_key_naen { get; set; }

        [DataMember]
        public string naen_naen { get; set; }

        [DataMember]
        public string naen_bez { get; set; }

        [DataMember]
        public short naen_editor { get; set; }

        /// <summary>
        /// This date is nullable, so a row may carry no edit date.
        /// </summary>
        [DataMember]
        public DateTime? naen_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
