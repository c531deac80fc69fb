using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.aeza (eine Zuordnung einer Artikeleigenschaft).
    /// </summary>
    [DataContract]
    public class Aeza : IAbbildung
    {
        [DataMember]
        public int aeza_mandant { get; set; }

        [DataMember, Key]
        public int aeza_key_aebe { get; set; }

        [DataMember, Key]
        public int aeza_key_aeig { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
