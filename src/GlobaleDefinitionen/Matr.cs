/*
 * Serializable mapping of one material row, keyed by the string matr_matr. Its text, a short
 * editor value and a nullable edit date travel with it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.matr (ein Material).
    /// </summary>
    [DataContract]
    public class Matr : IAbbildung
    {
        [DataMember]
        public int matr_mandant { get; set; }

        [DataMember, Key]
        public string matr_matr { get; set; }

        [DataMember]
        public string matr_bez { get; set; }

        [DataMember]
        public short matr_editor { get; set; }

        /// <summary>
        /// This date is nullable, so a row may have no edit date.
        /// </summary>
        [DataMember]
        public DateTime? matr_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
