/*
 * Data contract for dbo.aetg keyed by the integer aetg_key_aetg, holding only a description and
 * the Status.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.aetg.
    /// </summary>
    [DataContract]
    public class Aetg : IAbbildung
    {
        [DataMember]
        public int aetg_mandant { get; set; }

        [DataMember, Key]
        public int aetg_key_aetg { get; set; }

        [DataMember]
        public string aetg_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
