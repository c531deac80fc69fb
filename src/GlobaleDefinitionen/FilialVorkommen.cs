using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wie oft eine Tabelle eine Filiale noch nennt, oder eine Summe ihrer Mengen (keine Tabelle): <see cref="Typ"/>
    /// ist der Schlüssel des Meldungstextes oder die Quelle der Summe.
    /// </summary>
    [DataContract]
    public class FilialVorkommen : IAbbildung
    {
        [DataMember]
        public string Tabelle { get; set; }

        [DataMember]
        public string Typ { get; set; }

        [DataMember]
        public decimal Wert { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
