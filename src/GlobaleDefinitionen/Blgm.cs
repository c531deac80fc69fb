using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.blgm: der Mailtext eines Mailkontos (mkto) zu einer Belegart.
    /// </summary>
    [DataContract]
    public class Blgm : IAbbildung
    {
        [DataMember]
        public int blgm_mandant { get; set; }

        [DataMember, Key]
        public int blgm_key_mkto { get; set; }

        [DataMember, Key]
        public string blgm_belegart { get; set; }

        [DataMember]
        public string blgm_text { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
