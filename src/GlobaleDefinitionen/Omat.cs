/*
 * Serializable mapping of one omat row. The entity key is the int omat_key_omat; the text
 * omat_omat is a separate column without a Key attribute, and omat_bez holds its description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.omat (ein Kennzeichen für den Onlinehandel).
    /// </summary>
    [DataContract]
    public class Omat : IAbbildung
    {
        [DataMember]
        public int omat_mandant { get; set; }

        [DataMember, Key]
        public int omat_key_omat { get; set; }

        [DataMember]
        public string omat_omat { get; set; }

        [DataMember]
        public string omat_bez { get; set; }

        [DataMember]
        public short omat_editor { get; set; }

        /// <summary>
        /// This date is nullable, so a row may carry no edit date.
        /// </summary>
        [DataMember]
        public DateTime? omat_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
