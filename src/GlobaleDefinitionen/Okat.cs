/*
 * Serializable mapping of one okat row. The entity key is the int okat_key_okat; the text
 * okat_okat is a separate column without a Key attribute, and okat_bez holds its description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.okat (ein Kennzeichen für den Onlinehandel).
    /// </summary>
    [DataContract]
    public class Okat : IAbbildung
    {
        [DataMember]
        public int okat_mandant { get; set; }

        [DataMember, Key]
        public int okat_key_okat { get; set; }

        [DataMember]
        public string okat_okat { get; set; }

        [DataMember]
        public string okat_bez { get; set; }

        [DataMember]
        public short okat_editor { get; set; }

        /// <summary>
        /// This date is nullable, so a row may carry no edit date.
        /// </summary>
        [DataMember]
        public DateTime? okat_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
