using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.kdzk (ein Familienmitglied oder Verein eines Kunden, unter dessen Schlüssel).
    /// </summary>
    [DataContract]
    public class Kdzk : IAbbildung
    {
        [DataMember]
        public int kdzk_mandant { get; set; }

        [DataMember, Key]
        public int kdzk_key_kdzk { get; set; }

        [DataMember]
        public string kdzk_name { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
