/*
 * Carries one row of dbo.weit as a data contract, with every column and Status serialized as
 * DataMembers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.weit (eine Weite).
    /// </summary>
    [DataContract]
    public class Weit : IAbbildung
    {
        [DataMember]
        public int weit_mandant { get; set; }

        /// <summary>
        /// Only weit_weite carries [Key], so weit_mandant is not part of the declared key.
        /// </summary>
        [DataMember, Key]
        public string weit_weite { get; set; }

        [DataMember]
        public string weit_bez { get; set; }

        [DataMember]
        public short weit_editor { get; set; }

        [DataMember]
        public DateTime? weit_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
