using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Barcode mit seiner Größe, seinem Lieferanten und den Angaben seines Artikels, wie ihn die Barcodepflege zeigt (eine Abfrage, keine Tabelle).
    /// </summary>
    [DataContract]
    public class AeanAnzeige : Aean
    {
        [DataMember]
        public string EingabeGroesse { get; set; }

        [DataMember]
        public string DruckGroesse { get; set; }

        [DataMember]
        public string lief_kurz { get; set; }

        [DataMember]
        public bool agru_edi_artikel { get; set; }

        [DataMember]
        public bool agru_manueller_artikel { get; set; }

        [DataMember]
        public int agru_key_lief { get; set; }
    }
}
