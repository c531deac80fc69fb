using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.kdzt (ein Freitext eines Kunden, je Kunde nummeriert).
    /// </summary>
    [DataContract]
    public class Kdzt : IAbbildung
    {
        [DataMember]
        public int kdzt_mandant { get; set; }

        [DataMember, Key]
        public int kdzt_key_kund { get; set; }

        [DataMember, Key]
        public int kdzt_key_kdzt { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
