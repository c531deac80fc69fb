/*
 * Data contract for a barcode row of dbo.aean keyed by the string aean_ean13. It points to its
 * article through aean_key_agru, and aean_key_aaus and aean_pos_ref select the size within it.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Barcode (Tabelle dbo.aean) einer Größe einer Artikelfarbe.
    /// </summary>
    [DataContract]
    public class Aean : IAbbildung
    {
        [DataMember]
        public int aean_mandant { get; set; }

        [DataMember, Key]
        public string aean_ean13 { get; set; }

        [DataMember]
        public int aean_key_agru { get; set; }

        [DataMember]
        public byte aean_key_aaus { get; set; }

        [DataMember]
        public byte aean_pos_ref { get; set; }

        /// <summary>
        /// Nullable, unlike agru_key_lief on the article, so a barcode may have no supplier of its
        /// own.
        /// </summary>
        [DataMember]
        public int? aean_key_lief { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
