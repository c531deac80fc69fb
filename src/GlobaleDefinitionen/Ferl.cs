using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.ferl (der FEDAS-Erlebnisbereich einer Kategorie, Stellen 2 und 3).
    /// </summary>
    [DataContract]
    public class Ferl : IAbbildung
    {
        [DataMember, Key]
        public string ferl_fkat { get; set; }

        [DataMember, Key]
        public string ferl_ferl { get; set; }

        [DataMember]
        public string ferl_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
