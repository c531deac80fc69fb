/*
 * Maps one row of the guth table, named by the Table attribute, as a data contract, so every
 * property marked DataMember is serialized.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.guth (eine Buchung eines Gutscheins an einer Kasse, von den Kassen geschrieben).
    /// </summary>
    [DataContract]
    [Table("guth")]
    public class GutscheinHistorie : IAbbildung
    {
        /// <summary>
        /// The only property marked Key, so this value alone identifies a row.
        /// </summary>
        [DataMember, Key]
        public int guth_key_guth { get; set; }

        [DataMember]
        public int guth_mandant { get; set; }

        [DataMember]
        public string guth_nummer { get; set; }

        [DataMember]
        public int? guth_bon_kunde { get; set; }

        [DataMember]
        public int? guth_bon_key_fili { get; set; }

        [DataMember]
        public int? guth_key_fili { get; set; }

        [DataMember]
        public decimal? guth_kassenbonnummer { get; set; }

        /// <summary>
        /// Not nullable, unlike the optional columns above, so an unset value is DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime guth_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
