/*
 * Serializable mapping of one ofar row. The entity key is the int ofar_key_ofar; the text
 * ofar_ofar is a separate column without a Key attribute, and ofar_bez holds its description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.ofar (ein Kennzeichen für den Onlinehandel).
    /// </summary>
    [DataContract]
    public class Ofar : IAbbildung
    {
        [DataMember]
        public int ofar_mandant { get; set; }

        [DataMember, Key]
        public int ofar_key_ofar { get; set; }

        [DataMember]
        public string ofar_ofar { get; set; }

        [DataMember]
        public string ofar_bez { get; set; }

        [DataMember]
        public short ofar_editor { get; set; }

        /// <summary>
        /// This date is nullable, so a row may carry no edit date.
        /// </summary>
        [DataMember]
        public DateTime? ofar_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
