/*
 * Serializable mapping of one prap row; the int prap_key_prap is its only key, and prap_mandant
 * and the text prap_bez travel with it.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.prap.
    /// </summary>
    [DataContract]
    public class Prap : IAbbildung
    {
        [DataMember]
        public int prap_mandant { get; set; }

        [DataMember, Key]
        public int prap_key_prap { get; set; }

        [DataMember]
        public string prap_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
