using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.prae (eine Prämie).
    /// </summary>
    [DataContract]
    public class Prae : IAbbildung
    {
        [DataMember]
        public int prae_mandant { get; set; }

        [DataMember, Key]
        public string prae_praemie { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
