/*
 * Serializable mapping of one VAT mark, keyed by the short mwkz_key_mwkz. mwkz_typ is also a
 * short, the underlying type of MwstTyp, so the two cast directly.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.mwkz (ein Mehrwertsteuerkennzeichen).
    /// </summary>
    [DataContract]
    public class Mwkz : IAbbildung
    {
        [DataMember]
        public int mwkz_mandant { get; set; }

        [DataMember, Key]
        public short mwkz_key_mwkz { get; set; }

        [DataMember]
        public short mwkz_typ { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
