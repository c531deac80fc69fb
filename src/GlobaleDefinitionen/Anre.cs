/*
 * Maps a row of dbo.anre as a data contract, keyed by anre_key_anre, with a mandant, a description
 * text and a status.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.anre (eine Anrede).
    /// </summary>
    [DataContract]
    public class Anre : IAbbildung
    {
        [DataMember]
        public int anre_mandant { get; set; }

        [DataMember, Key]
        public int anre_key_anre { get; set; }

        [DataMember]
        public string anre_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
