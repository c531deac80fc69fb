/*
 * Maps a row of dbo.arau as a data contract, keyed by arau_key_arau, with a mandant, a description
 * and a status.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.arau.
    /// </summary>
    [DataContract]
    public class Arau : IAbbildung
    {
        [DataMember]
        public int arau_mandant { get; set; }

        [DataMember, Key]
        public int arau_key_arau { get; set; }

        [DataMember]
        public string arau_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
