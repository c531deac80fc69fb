/*
 * Carries one dbo.aukt row as a data contract, plus a Status that the mapper reads when saving.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.aukt.
    /// </summary>
    [DataContract]
    public class Aukt : IAbbildung
    {
        [DataMember]
        public int aukt_mandant { get; set; }

        /// <summary>
        /// Only this column carries Key, so the mandant is not part of the key.
        /// </summary>
        [DataMember, Key]
        public int aukt_key_aukt { get; set; }

        [DataMember]
        public string aukt_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
