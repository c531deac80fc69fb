/*
 * Serializable mapping of one rabm row; the int rabm_key_rabm is its only key, and rabm_mandant is
 * carried without a Key attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.rabm.
    /// </summary>
    [DataContract]
    public class Rabm : IAbbildung
    {
        [DataMember]
        public int rabm_mandant { get; set; }

        [DataMember, Key]
        public int rabm_key_rabm { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
