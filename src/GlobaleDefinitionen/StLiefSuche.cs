using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Eingabe der Lieferantenauswahl: ein Suchtext für Nummer, Kurzbezeichnung oder Name (* als Platzhalter).
    /// </summary>
    [DataContract]
    public class StLiefSuche
    {
        [DataMember]
        public string Suchtext { get; set; }
    }
}
