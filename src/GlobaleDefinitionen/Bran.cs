/*
 * Maps a row of dbo.bran as a data contract with a description, an editor and an edit date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.bran (eine Branche).
    /// </summary>
    [DataContract]
    public class Bran : IAbbildung
    {
        [DataMember]
        public int bran_mandant { get; set; }

        /// <summary>
        /// The key is the branch code as a string.
        /// </summary>
        [DataMember, Key]
        public string bran_branche { get; set; }

        [DataMember]
        public string bran_bez { get; set; }

        [DataMember]
        public short bran_editor { get; set; }

        [DataMember]
        public DateTime? bran_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
