/*
 * Data contract for dbo.aeig keyed by aeig_key_aeig, with a code, a description and aeig_key_aebe
 * pointing to its area in dbo.aebe.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Artikeleigenschaft (Tabelle dbo.aeig) in ihrem Bereich (dbo.aebe).
    /// </summary>
    [DataContract]
    public class Aeig : IAbbildung
    {
        [DataMember]
        public int aeig_mandant { get; set; }

        [DataMember, Key]
        public int aeig_key_aeig { get; set; }

        [DataMember]
        public int aeig_key_aebe { get; set; }

        [DataMember]
        public string aeig_aeig { get; set; }

        [DataMember]
        public string aeig_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
