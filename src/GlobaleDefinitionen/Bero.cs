/*
 * Maps a role of dbo.bero as a data contract, with a description, an editor and an edit date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Rolle der Rechteverwaltung (Tabelle dbo.bero).
    /// </summary>
    [DataContract]
    public class Bero : IAbbildung
    {
        [DataMember]
        public int bero_mandant { get; set; }

        [DataMember, Key]
        public int bero_key_bero { get; set; }

        [DataMember]
        public string bero_bez { get; set; }

        /// <summary>
        /// When true, the role is meant to grant everything regardless of its individual
        /// permissions.
        /// </summary>
        [DataMember]
        public bool bero_darf_alles { get; set; }

        [DataMember]
        public short bero_editor { get; set; }

        [DataMember]
        public DateTime? bero_edidat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
