using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.ampl; der Code liest keine Spalte außer Mandant und Schlüssel.
    /// </summary>
    [DataContract]
    public class Ampl : IAbbildung
    {
        [DataMember]
        public int ampl_mandant { get; set; }

        [DataMember, Key]
        public int ampl_key_ampl { get; set; }

        [DataMember]
        public string ampl_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
