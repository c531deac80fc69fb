/*
 * Serializable mapping of one nama row. The entity key is the int nama_key_nama; the text
 * nama_nama is a separate column without a Key attribute, and nama_bez holds its description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.nama (ein Kennzeichen der Nachhaltigkeit).
    /// </summary>
    [DataContract]
    public class Nama : IAbbildung
    {
        [DataMember]
        public int nama_mandant { get; set; }

        [DataMember, Key]
        public int nama_key_nama { get; set; }

        [DataMember]
        public string nama_nama { get; set; }

        [DataMember]
        public string nama_bez { get; set; }

        [DataMember]
        public short nama_editor { get; set; }

        /// <summary>
        /// This date is nullable, so a row may carry no edit date.
        /// </summary>
        [DataMember]
        public DateTime? nama_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
