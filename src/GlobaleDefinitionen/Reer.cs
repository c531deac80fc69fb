/*
 * Serializable mapping of one reer row, keyed by the string reer_reer, with its text, a short
 * editor value and an edit date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.reer.
    /// </summary>
    [DataContract]
    public class Reer : IAbbildung
    {
        [DataMember]
        public int reer_mandant { get; set; }

        [DataMember, Key]
        public string reer_reer { get; set; }

        [DataMember]
        public string reer_bez { get; set; }

        [DataMember]
        public short reer_editor { get; set; }

        /// <summary>
        /// This date is nullable, so a row may have no edit date.
        /// </summary>
        [DataMember]
        public DateTime? reer_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
