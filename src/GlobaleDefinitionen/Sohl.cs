/*
 * Carries one row of dbo.sohl as a data contract, with every column and Status serialized as
 * DataMembers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.sohl (eine Sohle).
    /// </summary>
    [DataContract]
    public class Sohl : IAbbildung
    {
        [DataMember]
        public int sohl_mandant { get; set; }

        /// <summary>
        /// Only sohl_sohle carries [Key], so sohl_mandant is not part of the declared key.
        /// </summary>
        [DataMember, Key]
        public string sohl_sohle { get; set; }

        [DataMember]
        public string sohl_bez { get; set; }

        [DataMember]
        public short sohl_editor { get; set; }

        [DataMember]
        public DateTime? sohl_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
