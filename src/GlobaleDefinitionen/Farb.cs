/*
 * Maps one color row of dbo.farb, keyed by its string code, with tenant, description, last editor
 * and optional edit date, plus the save status for the mapper.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.farb (eine Farbe).
    /// </summary>
    [DataContract]
    public class Farb : IAbbildung
    {
        [DataMember]
        public int farb_mandant { get; set; }

        [DataMember, Key]
        public string farb_farbe { get; set; }

        [DataMember]
        public string farb_bez { get; set; }

        [DataMember]
        public short farb_editor { get; set; }

        [DataMember]
        public DateTime? farb_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
