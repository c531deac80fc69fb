/*
 * Serializable mapping of one refn row; the int refn_key_refn is its only key, and refn_mandant is
 * carried without a Key attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.refn.
    /// </summary>
    [DataContract]
    public class Refn : IAbbildung
    {
        [DataMember]
        public int refn_mandant { get; set; }

        [DataMember, Key]
        public int refn_key_refn { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
