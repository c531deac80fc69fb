using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.kdap (ein Ansprechpartner eines Kunden, je Kunde nummeriert).
    /// </summary>
    [DataContract]
    public class Kdap : IAbbildung
    {
        [DataMember]
        public int kdap_mandant { get; set; }

        [DataMember, Key]
        public int kdap_key_kund { get; set; }

        [DataMember, Key]
        public int kdap_key_kdap { get; set; }

        [DataMember]
        public string kdap_name { get; set; }

        [DataMember]
        public DateTime? kdap_deldat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
