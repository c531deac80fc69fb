using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.rabk (einen Rabattkopf).
    /// </summary>
    [DataContract]
    public class Rabk : IAbbildung
    {
        [DataMember]
        public int rabk_mandant { get; set; }

        [DataMember, Key]
        public int rabk_key_rabk { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
