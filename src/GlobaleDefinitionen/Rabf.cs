using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.rabf (eine Zeile einer Rabattliste unter einem Rabattkopf).
    /// </summary>
    [DataContract]
    public class Rabf : IAbbildung
    {
        [DataMember]
        public int rabf_mandant { get; set; }

        [DataMember, Key]
        public byte rabf_typ { get; set; }

        [DataMember, Key]
        public int rabf_key_rabk { get; set; }

        [DataMember, Key]
        public int rabf_key_aaus { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
