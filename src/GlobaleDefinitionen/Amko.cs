/*
 * Maps a row of dbo.amko as a data contract, keyed by amko_key_amko, with a mandant, a description
 * and a status.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.amko.
    /// </summary>
    [DataContract]
    public class Amko : IAbbildung
    {
        [DataMember]
        public int amko_mandant { get; set; }

        [DataMember, Key]
        public int amko_key_amko { get; set; }

        [DataMember]
        public string amko_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
