using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.fhpt (die FEDAS-Hauptgruppe eines Erlebnisbereichs, Stellen 4 und 5).
    /// </summary>
    [DataContract]
    public class Fhpt : IAbbildung
    {
        [DataMember, Key]
        public string fhpt_fkat { get; set; }

        [DataMember, Key]
        public string fhpt_ferl { get; set; }

        [DataMember, Key]
        public string fhpt_fhpt { get; set; }

        [DataMember]
        public string fhpt_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
