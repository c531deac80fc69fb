/*
 * Maps one FEDAS subgroup of dbo.funt; its key is the chain of category, experience area, main
 * group and subgroup codes, so a subgroup code may recur under another main group. It has no
 * tenant column, unlike Ftext.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.funt (die FEDAS-Untergruppe einer Hauptgruppe, Stelle 6).
    /// </summary>
    [DataContract]
    public class Funt : IAbbildung
    {
        [DataMember, Key]
        public string funt_fkat { get; set; }

        [DataMember, Key]
        public string funt_ferl { get; set; }

        [DataMember, Key]
        public string funt_fhpt { get; set; }

        [DataMember, Key]
        public string funt_funt { get; set; }

        [DataMember]
        public string funt_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
