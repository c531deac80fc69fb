using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using GlobaleDefinitionen;

namespace GlobaleDefinitionen.Einstellungenverwaltung
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.aeik (eine Einstellung zu einem Merkmal, sichtbar für Rollen mit dem Recht auf das Merkmal).
    /// </summary>
    [DataContract]
    public class Aeik : IAbbildung
    {
        [DataMember]
        public int aeik_mandant { get; set; }

        [DataMember, Key]
        public int aeik_key_aeik { get; set; }

        [DataMember]
        public string aeik_merkmal { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
