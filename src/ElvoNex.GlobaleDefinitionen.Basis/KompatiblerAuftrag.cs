/*
 * Data contract for an order header row of bkop, mapped to that table by the Table attribute.
 * bkop_key_lief ties it to a supplier, bkop_auftrag holds its order text, and Status carries the
 * element state.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Basis
{
    /// <summary>
    /// Ein Auftrag (Bestellkopf, Tabelle dbo.bkop) bei einem Lieferanten.
    /// </summary>
    [DataContract]
    [Table("bkop")]
    public class KompatiblerAuftrag : IAbbildung
    {
        [DataMember]
        public int bkop_mandant { get; set; }

        [DataMember]
        public int bkop_key_bkop { get; set; }

        [DataMember]
        public int bkop_key_lief { get; set; }

        [DataMember]
        public string bkop_auftrag { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
