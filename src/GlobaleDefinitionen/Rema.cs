/*
 * Carries one row of dbo.rema as a data contract, with each column and Status serialized as
 * DataMembers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.rema.
    /// </summary>
    [DataContract]
    public class Rema : IAbbildung
    {
        [DataMember]
        public int rema_mandant { get; set; }

        /// <summary>
        /// Only rema_rema carries [Key], so rema_mandant is not part of it.
        /// </summary>
        [DataMember, Key]
        public string rema_rema { get; set; }

        [DataMember]
        public string rema_bez { get; set; }

        [DataMember]
        public short rema_editor { get; set; }

        [DataMember]
        public DateTime? rema_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
