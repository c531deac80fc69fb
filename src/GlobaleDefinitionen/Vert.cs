using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Verteilung der Ware auf die Filialen (Tabelle dbo.vert); eine manuelle steht als Text in vert_bez, z. B. G:S:1,2G:M:3F:4,5.
    /// </summary>
    [DataContract]
    public class Vert : IAbbildung
    {
        [DataMember]
        public int vert_mandant { get; set; }

        [DataMember, Key]
        public int vert_key_vert { get; set; }

        [DataMember]
        public int vert_vert { get; set; }

        [DataMember]
        public string vert_bez { get; set; }

        [DataMember]
        public bool vert_manuelle_eingabe { get; set; }

        [DataMember]
        public string vert_filialen { get; set; }

        [DataMember]
        public string vert_filialkeys { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
