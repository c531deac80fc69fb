using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.easy; der Code liest keine Spalte außer Mandant und Schlüssel.
    /// </summary>
    [DataContract]
    public class Easy : IAbbildung
    {
        [DataMember]
        public int easy_mandant { get; set; }

        [DataMember, Key]
        public int easy_key_easy { get; set; }

        [DataMember]
        public string easy_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
