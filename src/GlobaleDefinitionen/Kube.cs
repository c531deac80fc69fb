using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.kube (ein Eintrag einer nummerierten Kundenliste).
    /// </summary>
    [DataContract]
    public class Kube : IAbbildung
    {
        [DataMember]
        public int kube_mandant { get; set; }

        [DataMember, Key]
        public int kube_kube { get; set; }

        [DataMember]
        public string kube_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
