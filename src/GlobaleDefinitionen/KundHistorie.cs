/*
 * Maps one booking of the bkor table as a data contract, where Column attributes link readable
 * property names to their bkor columns; Vorgang and Status carry no Column attribute.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Artikelbuchung eines Kunden aus dem Buchungsjournal dbo.bkor; den <see cref="Vorgang"/> bestimmt der Service.
    /// </summary>
    [DataContract]
    [Table("bkor")]
    public class KundHistorie : IAbbildung
    {
        /// <summary>
        /// Keeps its column name as the property name, unlike the renamed properties below, so it
        /// needs no Column attribute to match bkor_mandant.
        /// </summary>
        [DataMember]
        public int bkor_mandant { get; set; }

        [DataMember, Column("bkor_buchart")]
        public byte Buchart { get; set; }

        [DataMember, Column("bkor_menge")]
        public int Menge { get; set; }

        [DataMember, Column("bkor_anr")]
        public string Artikelnr { get; set; }

        [DataMember, Column("bkor_pos_ref")]
        public string Groesse { get; set; }

        /// <summary>
        /// Queries on this class use the property name Verkaufsdatum, which the attribute maps to
        /// the column bkor_budat.
        /// </summary>
        [DataMember, Column("bkor_budat")]
        public DateTime Verkaufsdatum { get; set; }

        [DataMember, Column("bkor_verkaeufer")]
        public int VerkaeuferNr { get; set; }

        [DataMember]
        public string Vorgang { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
