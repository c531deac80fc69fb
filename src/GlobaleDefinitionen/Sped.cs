/*
 * Carries one row of dbo.sped as a data contract, with an int key, a description and Status.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.sped (ein Spediteur).
    /// </summary>
    [DataContract]
    public class Sped : IAbbildung
    {
        [DataMember]
        public int sped_mandant { get; set; }

        /// <summary>
        /// The int sped_key_sped is the only [Key], and sped_mandant is left outside it.
        /// </summary>
        [DataMember, Key]
        public int sped_key_sped { get; set; }

        [DataMember]
        public string sped_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
