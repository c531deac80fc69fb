/*
 * Maps a row of dbo.bugr as a data contract with a description, an editor and an edit date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.bugr (einen Buchungsgrund).
    /// </summary>
    [DataContract]
    public class Bugr : IAbbildung
    {
        [DataMember]
        public int bugr_mandant { get; set; }

        /// <summary>
        /// The key is the booking reason code as a string, not a numeric surrogate.
        /// </summary>
        [DataMember, Key]
        public string bugr_grund { get; set; }

        [DataMember]
        public string bugr_bez { get; set; }

        [DataMember]
        public short bugr_editor { get; set; }

        [DataMember]
        public DateTime? bugr_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
