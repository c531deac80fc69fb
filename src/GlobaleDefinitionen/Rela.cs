/*
 * Carries one row of dbo.rela as a data contract, with every column and Status serialized as
 * DataMembers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.rela (eine Antwort des Lieferanten).
    /// </summary>
    [DataContract]
    public class Rela : IAbbildung
    {
        [DataMember]
        public int rela_mandant { get; set; }

        /// <summary>
        /// Only rela_rela carries [Key], so rela_mandant stays outside the declared key.
        /// </summary>
        [DataMember, Key]
        public string rela_rela { get; set; }

        [DataMember]
        public string rela_bez { get; set; }

        [DataMember]
        public short rela_editor { get; set; }

        [DataMember]
        public DateTime? rela_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
