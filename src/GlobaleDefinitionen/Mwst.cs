using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.mwst (ein Mehrwertsteuersatz eines Landes).
    /// </summary>
    [DataContract]
    public class Mwst : IAbbildung
    {
        [DataMember]
        public int mwst_mandant { get; set; }

        [DataMember, Key]
        public string mwst_land { get; set; }

        [DataMember, Key]
        public short mwst_key_mwkz { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
