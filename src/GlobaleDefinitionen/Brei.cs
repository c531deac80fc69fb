/*
 * Maps a row of dbo.brei as a data contract with a code, a description, an editor and an edit
 * date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.brei (eine Breite).
    /// </summary>
    [DataContract]
    public class Brei : IAbbildung
    {
        [DataMember]
        public int brei_mandant { get; set; }

        [DataMember, Key]
        public int brei_key_brei { get; set; }

        /// <summary>
        /// brei_brei holds the width code as text, alongside the numeric key brei_key_brei.
        /// </summary>
        [DataMember]
        public string brei_brei { get; set; }

        [DataMember]
        public string brei_bez { get; set; }

        [DataMember]
        public short brei_editor { get; set; }

        [DataMember]
        public DateTime? brei_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
