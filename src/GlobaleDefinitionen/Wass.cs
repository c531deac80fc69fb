/*
 * Carries one row of dbo.wass as a data contract, with an int key kept beside a string code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.wass (eine Wasserschutzklasse).
    /// </summary>
    [DataContract]
    public class Wass : IAbbildung
    {
        [DataMember]
        public int wass_mandant { get; set; }

        /// <summary>
        /// The int wass_key_wass is the [Key], and the string wass_wass is a plain column.
        /// </summary>
        [DataMember, Key]
        public int wass_key_wass { get; set; }

        [DataMember]
        public string wass_wass { get; set; }

        [DataMember]
        public string wass_bez { get; set; }

        [DataMember]
        public short wass_editor { get; set; }

        /// <summary>
        /// This is null when no edit date is stored.
        /// </summary>
        [DataMember]
        public DateTime? wass_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
