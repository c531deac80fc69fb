using System;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.lkor (eine Buchung der Treuepunkte eines Kunden). <see cref="BestehendePunkte"/> ist
    /// keine Spalte: der Stand des Kunden beim Lesen, gegen den eine Änderung von lkor_punkte gebucht wird.
    /// </summary>
    [DataContract]
    public class Lkor : IAbbildung
    {
        [DataMember]
        public int lkor_mandant { get; set; }

        [DataMember]
        public int lkor_key_kund { get; set; }

        [DataMember]
        public short lkor_key_fili { get; set; }

        [DataMember]
        public string lkor_referenz { get; set; }

        [DataMember]
        public decimal lkor_menge { get; set; }

        [DataMember]
        public decimal lkor_punkte { get; set; }

        [DataMember]
        public decimal lkor_punkte_unger { get; set; }

        [DataMember]
        public byte lkor_buchart { get; set; }

        [DataMember]
        public DateTime lkor_budat { get; set; }

        [DataMember]
        public int? lkor_check_nummer { get; set; }

        [DataMember]
        public byte lkor_lexp { get; set; }

        [DataMember]
        public decimal lkor_vk_wert { get; set; }

        [DataMember]
        public decimal lkor_ausz_unger { get; set; }

        [DataMember]
        public decimal lkor_ausz { get; set; }

        [DataMember]
        public short lkor_editor { get; set; }

        [DataMember]
        public DateTime? lkor_editdat { get; set; }

        [DataMember]
        public decimal BestehendePunkte { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
