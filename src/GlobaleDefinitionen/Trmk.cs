/*
 * Carries one row of dbo.trmk as a data contract, with every column and Status serialized as
 * DataMembers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Handelsmarkentabelle dbo.trmk.
    /// </summary>
    [DataContract]
    public class Trmk : IAbbildung
    {
        [DataMember]
        public int trmk_mandant { get; set; }

        /// <summary>
        /// Only trmk_trademark carries [Key], so trmk_mandant lies outside the declared key.
        /// </summary>
        [DataMember, Key]
        public string trmk_trademark { get; set; }

        [DataMember]
        public string trmk_bez { get; set; }

        [DataMember]
        public short trmk_editor { get; set; }

        [DataMember]
        public DateTime? trmk_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
