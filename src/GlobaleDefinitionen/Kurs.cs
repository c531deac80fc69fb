using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.kurs (der Kurs einer Währung in einer Saison).
    /// </summary>
    [DataContract]
    public class Kurs : IAbbildung
    {
        [DataMember]
        public int kurs_mandant { get; set; }

        [DataMember, Key]
        public string kurs_waer { get; set; }

        [DataMember, Key]
        public int kurs_key_sais { get; set; }

        [DataMember]
        public decimal kurs_kurs { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
