using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Artikelsuche: eine Größe einer Artikelfarbe (eine Abfrage über Artikel, Farbe und Größengang,
    /// keine Tabelle); ein Artikel ohne Größengang steht mit leerer Größe und Position 0.
    /// </summary>
    [DataContract]
    public class ArtikelSuche : IAbbildung
    {
        [DataMember]
        public int agru_mandant { get; set; }

        [DataMember]
        public int agru_key_agru { get; set; }

        [DataMember]
        public byte aaus_key_aaus { get; set; }

        [DataMember]
        public string agru_anr { get; set; }

        [DataMember]
        public string grps_groesse { get; set; }

        [DataMember]
        public byte grps_pos_ref { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
