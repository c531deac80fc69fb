/*
 * Carries one row of dbo.risi as a data contract, with every column and Status serialized as
 * DataMembers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.risi (ein Risiko).
    /// </summary>
    [DataContract]
    public class Risi : IAbbildung
    {
        [DataMember]
        public int risi_mandant { get; set; }

        /// <summary>
        /// Only risi_risiko carries [Key], so risi_mandant lies outside the declared key.
        /// </summary>
        [DataMember, Key]
        public string risi_risiko { get; set; }

        [DataMember]
        public string risi_bez { get; set; }

        [DataMember]
        public short risi_editor { get; set; }

        [DataMember]
        public DateTime? risi_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
