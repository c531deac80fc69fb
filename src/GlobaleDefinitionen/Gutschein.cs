/*
 * Maps one voucher of dbo.guts; unlike most rows here, the properties have readable names and
 * Column attributes tie each to its guts_ column, with Table naming the table. Created and
 * redeemed amounts, validity, sale, redemption and blocking have their own fields, and status and
 * last action are stored as bytes of their enums. GutscheinArtBezeichnung and Status carry no
 * Column attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.guts (ein Gutschein mit seiner Nummer, seinen Beträgen, seiner Gültigkeit und seinem Status).
    /// </summary>
    [DataContract]
    [Table("guts")]
    public class Gutschein : IAbbildung
    {
        [DataMember, Key, Column("guts_key_guts")]
        public int KeyGuts { get; set; }

        [DataMember, Column("guts_mandant")]
        public int Mandant { get; set; }

        /// <summary>
        /// Read with NummerErweitert, which says whether this value has the 5-digit suffix.
        /// </summary>
        [DataMember, Column("guts_nummer")]
        public string Nummer { get; set; }

        /// <summary>
        /// A prefix kept in its own column, apart from Nummer.
        /// </summary>
        [DataMember, Column("guts_vorsatz")]
        public string Vorsatz { get; set; }

        /// <summary>
        /// Nullable, so a voucher may have no type; when set it holds a Guta key.
        /// </summary>
        [DataMember, Column("guts_key_guta")]
        public int? GutscheinArt { get; set; }

        /// <summary>
        /// Die Bezeichnung der Gutscheinart, wie sie der Client anzeigt (keine Spalte).
        /// </summary>
        [DataMember]
        public string GutscheinArtBezeichnung { get; set; }

        [DataMember, Column("guts_betrag_erstellt")]
        public decimal BetragErstellt { get; set; }

        [DataMember, Column("guts_betrag_eingeloest")]
        public decimal BetragEingeloest { get; set; }

        /// <summary>
        /// The issuing branch; the redeeming branch is kept separately in KeyFiliEingeloest.
        /// </summary>
        [DataMember, Column("guts_key_fili")]
        public int? KeyFili { get; set; }

        /// <summary>
        /// Nullable like the branch key, so a voucher may name no register.
        /// </summary>
        [DataMember, Column("guts_kass_kasse")]
        public int? KassKasse { get; set; }

        /// <summary>
        /// Both validity bounds are nullable, so either may be missing.
        /// </summary>
        [DataMember, Column("guts_gueltig_von")]
        public DateTime? GueltigVon { get; set; }

        [DataMember, Column("guts_gueltig_bis")]
        public DateTime? GueltigBis { get; set; }

        [DataMember, Column("guts_fuer_verkauf")]
        public bool FuerVerkauf { get; set; }

        /// <summary>
        /// Der gespeicherte <see cref="GlobaleDefinitionen.GutscheinStatus"/>.
        /// </summary>
        [DataMember, Column("guts_status")]
        public byte GutscheinStatus { get; set; }

        /// <summary>
        /// Not nullable, unlike the sale, redemption and block dates, so every row carries a
        /// creation time.
        /// </summary>
        [DataMember, Column("guts_erzeugt")]
        public DateTime Erzeugt { get; set; }

        [DataMember, Column("guts_erzeugt_von")]
        public short ErzeugtVon { get; set; }

        [DataMember, Column("guts_bemerkung")]
        public string Bemerkung { get; set; }

        /// <summary>
        /// Die letzte <see cref="GutscheinAktion"/>.
        /// </summary>
        [DataMember, Column("guts_aktion")]
        public byte Aktion { get; set; }

        /// <summary>
        /// Ob die Nummer um ein 5-stelliges Suffix erweitert ist.
        /// </summary>
        [DataMember, Column("guts_nummer_erweitert")]
        public bool NummerErweitert { get; set; }

        [DataMember, Column("guts_verkauft_an")]
        public string VerkauftAn { get; set; }

        [DataMember, Column("guts_verkauft")]
        public DateTime? Verkauft { get; set; }

        [DataMember, Column("guts_eingeloest")]
        public DateTime? Eingeloest { get; set; }

        /// <summary>
        /// A string, while the creator in ErzeugtVon is a short.
        /// </summary>
        [DataMember, Column("guts_eingeloest_von")]
        public string EingeloestVon { get; set; }

        [DataMember, Column("guts_key_fili_eingeloest")]
        public int? KeyFiliEingeloest { get; set; }

        [DataMember, Column("guts_gesperrt")]
        public DateTime? Gesperrt { get; set; }

        /// <summary>
        /// An int and not nullable, so a row that was never blocked still carries a value here.
        /// </summary>
        [DataMember, Column("guts_gesperrt_von")]
        public int GesperrtVon { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
