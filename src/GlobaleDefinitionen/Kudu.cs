using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.kudu (ein Kunde, der als Dublette vermerkt ist).
    /// </summary>
    [DataContract]
    public class Kudu : IAbbildung
    {
        [DataMember]
        public int kudu_mandant { get; set; }

        [DataMember, Key]
        public int kudu_key_kund { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
