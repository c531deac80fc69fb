using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.einst (ein Wert eines Benutzers zu einem Steuerelement).
    /// </summary>
    [DataContract]
    [Table("einst")]
    public class Einstellung : IAbbildung
    {
        [DataMember, Key]
        public string einst_control { get; set; }

        [DataMember, Key]
        public string einst_bez { get; set; }

        [DataMember, Key]
        public short einst_editor { get; set; }

        [DataMember]
        public string einst_wert { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
