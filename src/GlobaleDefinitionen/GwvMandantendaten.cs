using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die GWV-Werte des Mandanten in dbo.mans: Betrag, Rabatte in Prozent und Reduzierungsgrund.
    /// </summary>
    [DataContract]
    public class GwvMandantendaten
    {
        [DataMember]
        public decimal? GwvBetrag { get; set; }

        [DataMember]
        public decimal? GwvRabattProzent { get; set; }

        [DataMember]
        public decimal? GwvRabattReduziertProzent { get; set; }

        [DataMember]
        public string GwvRedgru { get; set; }

        [DataMember]
        public string GwvReduzierungsgrundBezeichnung { get; set; }
    }
}
