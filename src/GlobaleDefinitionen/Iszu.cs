using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.iszu (eine Einstellung des Servers, in der Datenbank des Servers).
    /// </summary>
    [DataContract]
    public class Iszu : IAbbildung
    {
        [DataMember, Key]
        public string iszu_name { get; set; }

        [DataMember]
        public string iszu_wert { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
