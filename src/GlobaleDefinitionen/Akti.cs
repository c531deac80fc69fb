using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Aktion (Tabelle dbo.akti) unter ihrer Nummer.
    /// </summary>
    [DataContract]
    public class Akti : IAbbildung
    {
        [DataMember]
        public int akti_mandant { get; set; }

        [DataMember, Key]
        public int akti_aktion { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
