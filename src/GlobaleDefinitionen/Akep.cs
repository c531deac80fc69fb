using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.akep (eine Eckpreislage: bis zu welchem Verkaufspreis wie gerundet und abgezogen wird).
    /// </summary>
    [DataContract]
    public class Akep : IAbbildung
    {
        [DataMember]
        public int akep_mandant { get; set; }

        [DataMember, Key]
        public int akep_key_akep { get; set; }

        [DataMember]
        public decimal akep_bis_vk { get; set; }

        [DataMember]
        public decimal akep_abzug { get; set; }

        [DataMember]
        public byte akep_rundung { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
