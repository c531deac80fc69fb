using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.fkat (die FEDAS-Kategorie, erste Stelle der FEDAS-Nummer).
    /// </summary>
    [DataContract]
    public class Fkat : IAbbildung
    {
        public const string DBTabMemberFkat_bez = "fkat_bez";

        [DataMember, Key]
        public string fkat_fkat { get; set; }

        [DataMember]
        public string fkat_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
