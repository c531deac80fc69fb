/*
 * Maps a row of dbo.arlt as a data contract with a description per article group and variant.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.arlt.
    /// </summary>
    [DataContract]
    public class Arlt : IAbbildung
    {
        [DataMember]
        public int arlt_mandant { get; set; }

        /// <summary>
        /// The key is composite: arlt_key_agru together with arlt_key_aaus.
        /// </summary>
        [DataMember, Key]
        public int arlt_key_agru { get; set; }

        [DataMember, Key]
        public byte arlt_key_aaus { get; set; }

        [DataMember]
        public string arlt_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
