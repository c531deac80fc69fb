/*
 * Carries one row of dbo.reva as a data contract, with the usual code, description and edit
 * columns plus a decimal and a short column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.reva (eine Versandart).
    /// </summary>
    [DataContract]
    public class Reva : IAbbildung
    {
        [DataMember]
        public int reva_mandant { get; set; }

        /// <summary>
        /// Only the string reva_reva carries [Key], and reva_mandant is not part of the declared
        /// key.
        /// </summary>
        [DataMember, Key]
        public string reva_reva { get; set; }

        [DataMember]
        public string reva_bez { get; set; }

        [DataMember]
        public decimal reva_revk { get; set; }

        /// <summary>
        /// This is a short, like the editor column, and not a string like the key.
        /// </summary>
        [DataMember]
        public short reva_key_mwkz { get; set; }

        [DataMember]
        public short reva_editor { get; set; }

        [DataMember]
        public DateTime? reva_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
