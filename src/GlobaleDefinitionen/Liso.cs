/*
 * Serializable mapping of one liso row; the int liso_key_liso is its only key, and liso_mandant
 * and the text liso_bez travel with it.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.liso.
    /// </summary>
    [DataContract]
    public class Liso : IAbbildung
    {
        [DataMember]
        public int liso_mandant { get; set; }

        [DataMember, Key]
        public int liso_key_liso { get; set; }

        [DataMember]
        public string liso_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
