/*
 * Maps a row of dbo.anar as a data contract, keyed by anar_key_anar, with a mandant, a description
 * text and a status.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.anar (eine Anrede).
    /// </summary>
    [DataContract]
    public class Anar : IAbbildung
    {
        [DataMember]
        public int anar_mandant { get; set; }

        [DataMember, Key]
        public int anar_key_anar { get; set; }

        [DataMember]
        public string anar_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
