using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.cein (eine Kachel eines Formulars für einen Benutzer; Benutzer 0 hat die Standardkacheln).
    /// </summary>
    [DataContract]
    public class Cein : IAbbildung
    {
        [DataMember]
        public int cein_mandant { get; set; }

        [DataMember, Key]
        public string cein_formular { get; set; }

        [DataMember, Key]
        public short cein_userid { get; set; }

        [DataMember, Key]
        public string cein_konstante { get; set; }

        [DataMember, Key]
        public int cein_inhalt { get; set; }

        [DataMember]
        public byte cein_lfdnr { get; set; }

        [DataMember]
        public bool cein_aktiv { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
