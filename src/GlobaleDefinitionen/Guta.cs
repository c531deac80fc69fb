/*
 * Maps one voucher type of dbo.guta: tenant, integer key, number, description, last editor and
 * optional edit date; Gutschein.GutscheinArt refers to this key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.guta (eine Gutscheinart).
    /// </summary>
    [DataContract]
    public class Guta : IAbbildung
    {
        [DataMember]
        public int guta_mandant { get; set; }

        [DataMember, Key]
        public int guta_key_guta { get; set; }

        [DataMember]
        public string guta_nummer { get; set; }

        [DataMember]
        public string guta_bez { get; set; }

        [DataMember]
        public short guta_editor { get; set; }

        [DataMember]
        public DateTime? guta_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
