/*
 * Serializable mapping of a role's right on one characteristic. The pair mebe_key_bero and
 * mebe_merkmal forms a composite key, so a role holds a characteristic at most once in this
 * mapping.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Berechtigung einer Rolle, ein Merkmal zu bearbeiten (Tabelle dbo.mebe).
    /// </summary>
    [DataContract]
    public class Mebe : IAbbildung
    {
        /// <summary>
        /// mebe_mandant is not part of the key.
        /// </summary>
        [DataMember]
        public int mebe_mandant { get; set; }

        [DataMember, Key]
        public int mebe_key_bero { get; set; }

        [DataMember, Key]
        public string mebe_merkmal { get; set; }

        [DataMember]
        public short mebe_editor { get; set; }

        [DataMember]
        public DateTime? mebe_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
