/*
 * Carries one row of dbo.rekl as a data contract, and every property, including Status, is a
 * DataMember that is serialized with the row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.rekl (einen Reklamationsgrund).
    /// </summary>
    [DataContract]
    public class Rekl : IAbbildung
    {
        [DataMember]
        public int rekl_mandant { get; set; }

        /// <summary>
        /// Only this code carries [Key], so rekl_mandant is not part of the declared key.
        /// </summary>
        [DataMember, Key]
        public string rekl_reklgru { get; set; }

        [DataMember]
        public string rekl_bez { get; set; }

        [DataMember]
        public short rekl_editor { get; set; }

        [DataMember]
        public DateTime? rekl_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
