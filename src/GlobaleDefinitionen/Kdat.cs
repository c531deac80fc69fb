using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.kdat (ein Kundendatenfeld, das Kunden als Attribut zugeordnet wird).
    /// </summary>
    [DataContract]
    public class Kdat : IAbbildung
    {
        [DataMember]
        public int kdat_mandant { get; set; }

        [DataMember, Key]
        public int kdat_key_kdat { get; set; }

        [DataMember]
        public string kdat_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
