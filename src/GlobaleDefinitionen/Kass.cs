using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Kasse einer Filiale (Tabelle dbo.kass).
    /// </summary>
    [DataContract]
    public class Kass : IAbbildung
    {
        /// <summary>
        /// Maps one till row of the kass table as a data contract; two properties carry Key, so the
        /// filial key and the till number together identify a till.
        /// </summary>
        [DataMember]
        public int kass_mandant { get; set; }

        [DataMember, Key]
        public int kass_key_fili { get; set; }

        /// <summary>
        /// Part of the composite key, so a till number need only be unique within its filial.
        /// </summary>
        [DataMember, Key]
        public int kass_kasse { get; set; }

        [DataMember]
        public string kass_bez { get; set; }

        [DataMember]
        public bool kass_aktiv { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
