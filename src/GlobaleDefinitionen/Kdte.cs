/*
 * Maps one row of the kdte table as a data contract, keyed by kdte_key_kdte, with mandant and
 * description; Status comes from IAbbildung.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.kdte (ein Kundendatentext).
    /// </summary>
    [DataContract]
    public class Kdte : IAbbildung
    {
        [DataMember]
        public int kdte_mandant { get; set; }

        [DataMember, Key]
        public int kdte_key_kdte { get; set; }

        [DataMember]
        public string kdte_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
