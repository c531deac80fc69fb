using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Optionentabelle dbo.opti: der Wert einer Option als Text.
    /// </summary>
    [DataContract]
    public class Opti : IAbbildung
    {
        [DataMember]
        public int opti_mandant { get; set; }

        [DataMember, Key]
        public int opti_option { get; set; }

        [DataMember]
        public string opti_wert { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
