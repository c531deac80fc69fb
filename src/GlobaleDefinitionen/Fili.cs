/*
 * Maps one branch row of dbo.fili: tenant, integer key, decimal branch number, short and long
 * name, ILN, the parent branch number, and who edited and who deleted the row and when. The
 * deletion editor and date are nullable and kept apart from the edit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Filiale (Tabelle dbo.fili); fili_fili_ueber ist die Nummer der Dachfiliale (FiliUeber), zu der sie gehört.
    /// </summary>
    [DataContract]
    public class Fili : IAbbildung
    {
        [DataMember]
        public int fili_mandant { get; set; }

        /// <summary>
        /// The integer key, separate from the branch number below.
        /// </summary>
        [DataMember, Key]
        public int fili_key_fili { get; set; }

        /// <summary>
        /// Decimal, as is fili_fili_ueber, which names a parent branch by this number.
        /// </summary>
        [DataMember]
        public decimal fili_fili { get; set; }

        [DataMember]
        public string fili_kurz { get; set; }

        [DataMember]
        public string fili_bez { get; set; }

        [DataMember]
        public string fili_iln { get; set; }

        [DataMember]
        public decimal? fili_fili_ueber { get; set; }

        [DataMember]
        public short fili_editor { get; set; }

        [DataMember]
        public DateTime? fili_editdat { get; set; }

        [DataMember]
        public short? fili_deleditor { get; set; }

        [DataMember]
        public DateTime? fili_deldat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
