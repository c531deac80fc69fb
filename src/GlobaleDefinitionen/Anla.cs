/*
 * Maps a row of dbo.anla as a data contract, keyed by anla_key_anla, with a code, a description
 * and who edited it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.anla (ein Anhangskennzeichen).
    /// </summary>
    [DataContract]
    public class Anla : IAbbildung
    {
        [DataMember]
        public int anla_mandant { get; set; }

        [DataMember, Key]
        public int anla_key_anla { get; set; }

        [DataMember]
        public string anla_anla { get; set; }

        [DataMember]
        public string anla_bez { get; set; }

        [DataMember]
        public short anla_editor { get; set; }

        /// <summary>
        /// Nullable, so a row can exist without any edit timestamp.
        /// </summary>
        [DataMember]
        public DateTime? anla_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
