using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.makro (ein gespeicherter Filter, je Formular unter seiner Bezeichnung; die Steuerelemente als XML).
    /// </summary>
    [DataContract]
    [Table("makro")]
    public class Makro : IAbbildung
    {
        [DataMember, Key]
        public string makro_formular { get; set; }

        [DataMember, Key]
        public string makro_bezeichnung { get; set; }

        [DataMember]
        public string makro_formularcaption { get; set; }

        [DataMember]
        public string makro_controls { get; set; }

        public string Bezeichnung
        {
            get { return makro_bezeichnung; }
        }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
