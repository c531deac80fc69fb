/*
 * Maps one lining row of dbo.futt, keyed by the string code in futt_futter, with tenant,
 * description, last editor and optional edit date, plus the save status for the mapper.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.futt (ein Futter).
    /// </summary>
    [DataContract]
    public class Futt : IAbbildung
    {
        [DataMember]
        public int futt_mandant { get; set; }

        [DataMember, Key]
        public string futt_futter { get; set; }

        [DataMember]
        public string futt_bez { get; set; }

        [DataMember]
        public short futt_editor { get; set; }

        [DataMember]
        public DateTime? futt_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
