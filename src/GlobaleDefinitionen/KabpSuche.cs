/*
 * Holds one receipt-position search hit as a data contract: kabp columns plus fili_fili and
 * kabk_key_kast taken from other tables, with no property marked Key, since it maps no table.
 */
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Position eines Kassenbons (dbo.kabp) mit Filialnummer und Kassenstart ihres Bons (keine Tabelle).
    /// </summary>
    [DataContract]
    public class KabpSuche : IAbbildung
    {
        [DataMember]
        public int kabp_mandant { get; set; }

        /// <summary>
        /// Carries the fili prefix, not kabp, because the value is the filial number of the receipt
        /// rather than a kabp column.
        /// </summary>
        [DataMember]
        public int fili_fili { get; set; }

        [DataMember]
        public int kabp_kasse { get; set; }

        [DataMember]
        public int kabk_key_kast { get; set; }

        [DataMember]
        public int kabp_bonnr { get; set; }

        [DataMember]
        public byte kabp_pos_ref { get; set; }

        [DataMember]
        public int kabp_key_agru { get; set; }

        [DataMember]
        public byte kabp_key_aaus { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
