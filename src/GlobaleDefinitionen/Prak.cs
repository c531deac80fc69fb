/*
 * Serializable mapping of one prak row; the int prak_key_prak is its only key, and prak_mandant
 * and the text prak_bez travel with it.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.prak.
    /// </summary>
    [DataContract]
    public class Prak : IAbbildung
    {
        [DataMember]
        public int prak_mandant { get; set; }

        [DataMember, Key]
        public int prak_key_prak { get; set; }

        [DataMember]
        public string prak_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
