using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.aebe (ein Bereich der Artikeleigenschaften).
    /// </summary>
    [DataContract]
    public class Aebe : IAbbildung
    {
        [DataMember]
        public int aebe_mandant { get; set; }

        [DataMember, Key]
        public int aebe_key_aebe { get; set; }

        [DataMember]
        public string aebe_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
