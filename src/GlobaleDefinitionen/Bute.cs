using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.bute (einen Buchungstext).
    /// </summary>
    [DataContract]
    public class Bute : IAbbildung
    {
        [DataMember]
        public int bute_mandant { get; set; }

        [DataMember, Key]
        public string bute_bute { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
