/*
 * Maps a row of dbo.akzu as a data contract, keyed by akzu_key_akzu, with a mandant, a description
 * and a status.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.akzu.
    /// </summary>
    [DataContract]
    public class Akzu : IAbbildung
    {
        [DataMember]
        public int akzu_mandant { get; set; }

        [DataMember, Key]
        public int akzu_key_akzu { get; set; }

        [DataMember]
        public string akzu_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
