using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.mans (die Stammdaten eines Mandanten, eine Zeile je Mandant).
    /// </summary>
    [DataContract]
    public class Mans : IAbbildung
    {
        [DataMember]
        public int mans_mandant { get; set; }

        [DataMember]
        public string mans_land { get; set; }

        [DataMember]
        public string mans_spr { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
