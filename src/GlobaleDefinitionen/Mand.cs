using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.mand (die Kurzbezeichnung eines Mandanten).
    /// </summary>
    [DataContract]
    public class Mand : IAbbildung
    {
        [DataMember]
        public int mand_mandant { get; set; }

        [DataMember]
        public string mand_kurz { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
