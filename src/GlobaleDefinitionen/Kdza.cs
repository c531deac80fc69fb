using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.kdza (ein Kundendatenfeld, das einem Kunden zugeordnet ist).
    /// </summary>
    [DataContract]
    public class Kdza : IAbbildung
    {
        [DataMember]
        public int kdza_mandant { get; set; }

        [DataMember, Key]
        public int kdza_key_kund { get; set; }

        [DataMember, Key]
        public int kdza_key_kdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
