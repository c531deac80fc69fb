using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Gruppierung der Auswahlliste (keine Tabelle); <see cref="GruppierungSchluessel"/> unterscheidet die Stellen
    /// derselben Gruppierung, <see cref="AnzeigeSchluessel"/> zählt die Liste von 1 an.
    /// </summary>
    [DataContract]
    public class GruppierungSuche : IAbbildung
    {
        [DataMember]
        public byte KeyGruppierung { get; set; }

        [DataMember]
        public byte GruppierungSchluessel { get; set; }

        [DataMember]
        public string GruppierungBezeichnung { get; set; }

        [DataMember]
        public int AnzeigeSchluessel { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
