/*
 * Serializable mapping of one reduction reason, keyed by the string redu_redgru, with its text, a
 * short editor value and an edit date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.redu (einen Reduzierungsgrund).
    /// </summary>
    [DataContract]
    public class Redu : IAbbildung
    {
        [DataMember]
        public int redu_mandant { get; set; }

        [DataMember, Key]
        public string redu_redgru { get; set; }

        [DataMember]
        public string redu_bez { get; set; }

        [DataMember]
        public short redu_editor { get; set; }

        /// <summary>
        /// This date is nullable, so a row may have no edit date.
        /// </summary>
        [DataMember]
        public DateTime? redu_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
