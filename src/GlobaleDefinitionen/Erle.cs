/*
 * Carries one dbo.erle row as a data contract; Status is no column but tells the mapper how to
 * save the row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.erle (ein Erlebnis).
    /// </summary>
    [DataContract]
    public class Erle : IAbbildung
    {
        [DataMember]
        public int erle_mandant { get; set; }

        /// <summary>
        /// Unlike the mandant, this string column carries Key.
        /// </summary>
        [DataMember, Key]
        public string erle_erlebnis { get; set; }

        [DataMember]
        public string erle_bez { get; set; }

        [DataMember]
        public short erle_editor { get; set; }

        /// <summary>
        /// Nullable, so a row may hold no edit date.
        /// </summary>
        [DataMember]
        public DateTime? erle_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
