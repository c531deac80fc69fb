/*
 * Maps one form permission of a role from dbo.fobe; role key and form name together form the key,
 * so a role holds at most one row per form.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Berechtigung einer Rolle für ein Formular (Tabelle dbo.fobe).
    /// </summary>
    [DataContract]
    public class Fobe : IAbbildung
    {
        [DataMember]
        public int fobe_mandant { get; set; }

        [DataMember, Key]
        public int fobe_key_bero { get; set; }

        [DataMember, Key]
        public string fobe_formular { get; set; }

        [DataMember]
        public short fobe_editor { get; set; }

        /// <summary>
        /// Spelled edidat, unlike the editdat of the other rows here.
        /// </summary>
        [DataMember]
        public DateTime? fobe_edidat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
