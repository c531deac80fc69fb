using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen.Artikelverwaltung
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.fein; der Code liest keine Spalte außer Mandant und Schlüssel.
    /// </summary>
    [DataContract]
    public class Fein : IAbbildung
    {
        [DataMember]
        public int fein_mandant { get; set; }

        [DataMember, Key]
        public int fein_key_fein { get; set; }

        [DataMember]
        public string fein_bez { get; set; }

        /// <summary>
        /// The edit state sent with the row, such as Hinzugefuegt for a new element.
        /// </summary>
        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
