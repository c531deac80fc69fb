/*
 * Carries one till as a search hit: filial key, till number and description, without Key
 * attributes and without the mandant and active columns of Kass.
 */
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Kasse als Treffer der Suche.
    /// </summary>
    [DataContract]
    public class KassSuche : IAbbildung
    {
        [DataMember]
        public int kass_key_fili { get; set; }

        [DataMember]
        public int kass_kasse { get; set; }

        [DataMember]
        public string kass_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
