/*
 * Maps one row of the lage table as a data contract, keyed by the string lage_lagerplatz, with a
 * description, an editor and an optional edit date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.lage (ein Lagerplatz).
    /// </summary>
    [DataContract]
    public class Lage : IAbbildung
    {
        [DataMember]
        public int lage_mandant { get; set; }

        [DataMember, Key]
        public string lage_lagerplatz { get; set; }

        [DataMember]
        public string lage_bez { get; set; }

        /// <summary>
        /// A short, the same type as hoch_editor and the other editor columns here.
        /// </summary>
        [DataMember]
        public short lage_editor { get; set; }

        [DataMember]
        public DateTime? lage_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
