/*
 * Maps a row of dbo.aube as a data contract, with an editor and an edit date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Berechtigung einer Rolle für eine Auswertung (Tabelle dbo.aube).
    /// </summary>
    [DataContract]
    public class Aube : IAbbildung
    {
        [DataMember]
        public int aube_mandant { get; set; }

        /// <summary>
        /// The key is composite: the role number together with the evaluation name as a string.
        /// </summary>
        [DataMember, Key]
        public int aube_key_bero { get; set; }

        [DataMember, Key]
        public string aube_auswertung { get; set; }

        [DataMember]
        public short aube_editor { get; set; }

        /// <summary>
        /// Nullable, so a permission can exist without an edit timestamp.
        /// </summary>
        [DataMember]
        public DateTime? aube_edidat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
