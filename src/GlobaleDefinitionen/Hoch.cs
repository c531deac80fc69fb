/*
 * Maps one row of the hoch table as a data contract, keyed by hoch_key_hoch; hoch_mandant is a
 * plain column beside that key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.hoch (eine Höhe).
    /// </summary>
    [DataContract]
    public class Hoch : IAbbildung
    {
        [DataMember]
        public int hoch_mandant { get; set; }

        [DataMember, Key]
        public int hoch_key_hoch { get; set; }

        [DataMember]
        public string hoch_hoch { get; set; }

        [DataMember]
        public string hoch_bez { get; set; }

        /// <summary>
        /// A short, the same type as Konstanten.DefaultEditor, so that constant can be assigned
        /// here directly.
        /// </summary>
        [DataMember]
        public short hoch_editor { get; set; }

        [DataMember]
        public DateTime? hoch_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
