/*
 * Carries one row of dbo.sais as a data contract, and it has no editor or edit-date columns,
 * unlike most of its sibling rows.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.sais (eine Saison).
    /// </summary>
    [DataContract]
    public class Sais : IAbbildung
    {
        [DataMember]
        public int sais_mandant { get; set; }

        /// <summary>
        /// The short sais_key_saison is the [Key], and the byte sais_saison is a separate plain
        /// column beside it.
        /// </summary>
        [DataMember, Key]
        public short sais_key_saison { get; set; }

        [DataMember]
        public byte sais_saison { get; set; }

        [DataMember]
        public bool sais_aktiv { get; set; }

        [DataMember]
        public string sais_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
