using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.stand (ein Standardwert eines Benutzers zu einem Steuerelement).
    /// </summary>
    [DataContract]
    [Table("stand")]
    public class Standardwert : IAbbildung
    {
        [DataMember, Key]
        public string stand_control { get; set; }

        [DataMember, Key]
        public string stand_bez { get; set; }

        [DataMember, Key]
        public short stand_editor { get; set; }

        [DataMember]
        public string stand_wert { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
