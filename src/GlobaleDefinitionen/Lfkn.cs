using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.lfkn (eine Filiale eines Lieferanten).
    /// </summary>
    [DataContract]
    public class Lfkn : IAbbildung
    {
        [DataMember]
        public int lfkn_mandant { get; set; }

        [DataMember, Key]
        public int lfkn_key_lief { get; set; }

        [DataMember, Key]
        public short lfkn_key_fili { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
