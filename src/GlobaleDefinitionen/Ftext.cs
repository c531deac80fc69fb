/*
 * Maps the tenant's text for one FEDAS number from dbo.ftext; the four level codes form the key,
 * while the tenant lies outside it, so one text exists per full number as far as the key goes.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.ftext (der Text des Mandanten zu einer FEDAS-Nummer).
    /// </summary>
    [DataContract]
    public class Ftext : IAbbildung
    {
        [DataMember]
        public int ftext_mandant { get; set; }

        [DataMember, Key]
        public string ftext_fkat { get; set; }

        [DataMember, Key]
        public string ftext_ferl { get; set; }

        [DataMember, Key]
        public string ftext_fhpt { get; set; }

        [DataMember, Key]
        public string ftext_funt { get; set; }

        [DataMember]
        public string ftext_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
