using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Etikettentyp: der Name einer Etikettendatei ohne Endung, von 1 an gezählt (keine Tabelle).
    /// </summary>
    [DataContract]
    public class EtikettentypSuche : IAbbildung
    {
        [DataMember]
        public string EtikettentypBezeichnung { get; set; }

        [DataMember]
        public int EtikettentypKennzeichen { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
