/*
 * Maps a row of dbo.beig as a data contract with a description, an editor and an edit date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.beig (eine Bestelleigenschaft).
    /// </summary>
    [DataContract]
    public class Beig : IAbbildung
    {
        [DataMember]
        public int beig_mandant { get; set; }

        /// <summary>
        /// The key is the property code as a string, not a numeric surrogate.
        /// </summary>
        [DataMember, Key]
        public string beig_eigenschaft { get; set; }

        [DataMember]
        public string beig_bez { get; set; }

        [DataMember]
        public short beig_editor { get; set; }

        [DataMember]
        public DateTime? beig_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
