/*
 * Carries one row of dbo.vere as a data contract, with an int key, a description and Status.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.vere (ein Vertreter).
    /// </summary>
    [DataContract]
    public class Vere : IAbbildung
    {
        [DataMember]
        public int vere_mandant { get; set; }

        /// <summary>
        /// The int vere_key_vere is the only [Key], and vere_mandant is left outside it.
        /// </summary>
        [DataMember, Key]
        public int vere_key_vere { get; set; }

        [DataMember]
        public string vere_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
